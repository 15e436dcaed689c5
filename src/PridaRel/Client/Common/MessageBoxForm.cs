/*
 * Shows a message in a modal dialog built on DialogBaseForm, with the title close button hidden
 * and the submit button closing it. The private constructor leaves the static Show as the only way
 * to create it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PridaRel.Common.WinForm.Controls;
namespace PridaRel.Client.Common
{
    public class MessageBoxForm : DialogBaseForm
    {
        #region - 控件定义 -
        private Label label_Message;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only adjusts controls that the DialogBaseForm constructor already created, since the
        /// base constructor runs before this one.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Message = new System.Windows.Forms.Label();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(324, 3);
            this.button_submit.Click += new System.EventHandler(this.button_submit_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 112);
            this.panel_bottom.Size = new System.Drawing.Size(376, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.label_Message);
            this.panel_body.Size = new System.Drawing.Size(364, 74);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(376, 142);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(376, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(57, 12);
            this.label_Title.Text = "确认信息";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(351, 5);
            this.button_close.Visible = false;
            // 
            // label_Message
            // 
            this.label_Message.AutoSize = true;
            this.label_Message.Location = new System.Drawing.Point(20, 22);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(83, 12);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = "label_Message";
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 142);
            this.Name = "MessageBoxForm";
            this.Text = "MessageBoxForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        #region - 构造函数 -
        private MessageBoxForm(string message)
        {
            InitializeComponent();

            label_Message.Text = message;
        }

        public static void Show(string message)
        {
            // The using block disposes the dialog once ShowDialog returns.
            using (MessageBoxForm form = new MessageBoxForm(message))
            {
                form.ShowDialog();
            }
        }

        #endregion

        private void button_submit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
