namespace HouseClient.WebInfoExtracter.UI.ObleTix
{
    partial class GetTC58NobileForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Instructions = new System.Windows.Forms.Label();
            this.linkLabel_Bind = new System.Windows.Forms.LinkLabel();
            this.label_Result = new System.Windows.Forms.Label();
            this.panel_Bind = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Mobile = new System.Windows.Forms.TextBox();
            this.button_Submit = new System.Windows.Forms.Button();
            this.button_SendSms = new System.Windows.Forms.Button();
            this.txt_Sms = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label_bind58 = new System.Windows.Forms.Label();
            this.panel_Bind.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Instructions
            // 
            this.label_Instructions.AutoSize = true;
            this.label_Instructions.Location = new System.Drawing.Point( 47, 105 );
            this.label_Instructions.Name = "label_Instructions";
            this.label_Instructions.Size = new System.Drawing.Size( 454, 15 );
            this.label_Instructions.TabIndex = 0;
            this.label_Instructions.Text = "首次使用(或绑定时间过久),请绑定58账号,需要用58账号获取电话.";
            // 
            // linkLabel_Bind
            // 
            this.linkLabel_Bind.AutoSize = true;
            this.linkLabel_Bind.Location = new System.Drawing.Point( 263, 6 );
            this.linkLabel_Bind.Name = "linkLabel_Bind";
            this.linkLabel_Bind.Size = new System.Drawing.Size( 83, 15 );
            this.linkLabel_Bind.TabIndex = 1;
            this.linkLabel_Bind.TabStop = true;
            this.linkLabel_Bind.Text = "更换58账号";
            this.linkLabel_Bind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkLabel_Bind_LinkClicked );
            // 
            // label_Result
            // 
            this.label_Result.AutoSize = true;
            this.label_Result.Font = new System.Drawing.Font( "SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 134 ) ) );
            this.label_Result.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 128 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
            this.label_Result.Location = new System.Drawing.Point( 111, 187 );
            this.label_Result.Name = "label_Result";
            this.label_Result.Size = new System.Drawing.Size( 139, 20 );
            this.label_Result.TabIndex = 2;
            this.label_Result.Text = "{xxxxxxxxxxx}";
            // 
            // panel_Bind
            // 
            this.panel_Bind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Bind.Controls.Add( this.label1 );
            this.panel_Bind.Controls.Add( this.txt_Mobile );
            this.panel_Bind.Controls.Add( this.button_Submit );
            this.panel_Bind.Controls.Add( this.button_SendSms );
            this.panel_Bind.Controls.Add( this.txt_Sms );
            this.panel_Bind.Controls.Add( this.label2 );
            this.panel_Bind.Location = new System.Drawing.Point( 84, 28 );
            this.panel_Bind.Name = "panel_Bind";
            this.panel_Bind.Size = new System.Drawing.Size( 386, 72 );
            this.panel_Bind.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 6, 12 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 113, 15 );
            this.label1.TabIndex = 0;
            this.label1.Text = "58账号手机号：";
            // 
            // txt_Mobile
            // 
            this.txt_Mobile.Location = new System.Drawing.Point( 125, 6 );
            this.txt_Mobile.Name = "txt_Mobile";
            this.txt_Mobile.Size = new System.Drawing.Size( 136, 25 );
            this.txt_Mobile.TabIndex = 1;
            // 
            // button_Submit
            // 
            this.button_Submit.Location = new System.Drawing.Point( 267, 35 );
            this.button_Submit.Name = "button_Submit";
            this.button_Submit.Size = new System.Drawing.Size( 115, 29 );
            this.button_Submit.TabIndex = 5;
            this.button_Submit.Text = "提交";
            this.button_Submit.UseVisualStyleBackColor = true;
            this.button_Submit.Click += new System.EventHandler( this.button_Submit_Click );
            // 
            // button_SendSms
            // 
            this.button_SendSms.Location = new System.Drawing.Point( 267, 4 );
            this.button_SendSms.Name = "button_SendSms";
            this.button_SendSms.Size = new System.Drawing.Size( 115, 29 );
            this.button_SendSms.TabIndex = 2;
            this.button_SendSms.Text = "发送短信";
            this.button_SendSms.UseVisualStyleBackColor = true;
            this.button_SendSms.Click += new System.EventHandler( this.button_SendSms_Click );
            // 
            // txt_Sms
            // 
            this.txt_Sms.Location = new System.Drawing.Point( 125, 37 );
            this.txt_Sms.Name = "txt_Sms";
            this.txt_Sms.Size = new System.Drawing.Size( 136, 25 );
            this.txt_Sms.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 52, 47 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 67, 15 );
            this.label2.TabIndex = 3;
            this.label2.Text = "动态码：";
            // 
            // label_bind58
            // 
            this.label_bind58.AutoSize = true;
            this.label_bind58.ForeColor = System.Drawing.Color.Blue;
            this.label_bind58.Location = new System.Drawing.Point( 12, 6 );
            this.label_bind58.Name = "label_bind58";
            this.label_bind58.Size = new System.Drawing.Size( 160, 15 );
            this.label_bind58.TabIndex = 9;
            this.label_bind58.Text = "当前绑定的58账号:{0}";
            // 
            // GetTC58NobileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 530, 301 );
            this.Controls.Add( this.label_bind58 );
            this.Controls.Add( this.panel_Bind );
            this.Controls.Add( this.label_Result );
            this.Controls.Add( this.linkLabel_Bind );
            this.Controls.Add( this.label_Instructions );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetTC58NobileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "获取电话";
            this.panel_Bind.ResumeLayout( false );
            this.panel_Bind.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Instructions;
        private System.Windows.Forms.LinkLabel linkLabel_Bind;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.Panel panel_Bind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Mobile;
        private System.Windows.Forms.Button button_Submit;
        private System.Windows.Forms.Button button_SendSms;
        private System.Windows.Forms.TextBox txt_Sms;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_bind58;
    }
}
