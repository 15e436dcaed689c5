/*
 * A horizontal progress strip of five fixed stages. Each stage is a coloured Panel with a centred
 * Label, and the stages are separated by ">" labels. The constructor builds and positions every
 * child from the public size fields, so changing those fields after construction does not move
 * anything. DD_SetStage recolours each stage by comparing the given number with the threshold
 * stored in that stage's label Tag (0, 5, 10, 15, 20). The colour fields are read again on every
 * call, so changes to them take effect on the next DD_SetStage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace PridaRel.Common.WinForm.Controls
{
    /// <summary>进度条</summary>
    public class ErpStageForCustomerPanel : Panel
    {
        /// <summary>
        /// This colour marks a stage whose threshold has been reached; StageColor0 marks the rest.
        /// </summary>
        public Color StageColor1 = Color.Green;     //达到

        public Color StageColor0 = SystemColors.ButtonShadow; //未达到

        /// <summary>
        /// This is only the starting width; the constructor replaces it with the width of the
        /// laid-out stages.
        /// </summary>
        public int MainPanelWidth = 320;

        public int MainPanelHeight = 24;

        /// <summary>
        /// This is the horizontal gap in pixels between stage panels, and each "&gt;" separator is
        /// centred in it.
        /// </summary>
        public int ItemPanelInterval = 22; //单元面板间隔

        public int ItemPanelWidth = 40;

        public int ItemPanelHeight = 18;

        public Single ItemFontEmSize = 9;


        private Panel panel_CustomerStage_New = null;

        private Label lab_CustomerStage_New;


        private Panel panel_CustomerStage_Reserve = null;

        private Label lab_CustomerStage_Reserve;


        private Panel panel_CustomerStage_TakeLook = null;

        private Label lab_CustomerStage_TakeLook;


        private Panel panel_CustomerStage_Bargain = null;

        private Label lab_CustomerStage_Bargain;


        private Panel panel_CustomerStage_Clinch = null;

        private Label lab_CustomerStage_Clinch;


        /// <summary>
        /// Holds only the five stage labels, in creation order, not the separators. DD_SetStage
        /// walks this list.
        /// </summary>
        List<Label> _stageLabelList = new List<Label>();

        public ErpStageForCustomerPanel()
        {
            // This width is provisional until the last panel is placed.
            this.Width = this.MainPanelWidth;
            this.Height = MainPanelHeight;
            this.BackColor = Color.White;

            //新上
            panel_CustomerStage_New = new Panel();
            DD_SetItemPanel(0, panel_CustomerStage_New, "panel_CustomerStage_New");

            lab_CustomerStage_New = new Label();
            // Tag holds the stage threshold that DD_SetStage compares against.
            lab_CustomerStage_New.Tag = 0;
            DD_SetItemLabel(panel_CustomerStage_New, lab_CustomerStage_New, "lab_CustomerStage_New", "新上");

            DD_SetIntervalLabel(panel_CustomerStage_New);



            //约看
            panel_CustomerStage_Reserve = new Panel();
            DD_SetItemPanel(1, panel_CustomerStage_Reserve, "panel_CustomerStage_Reserve");

            lab_CustomerStage_Reserve = new Label();
            lab_CustomerStage_Reserve.Tag = 5;
            DD_SetItemLabel(panel_CustomerStage_Reserve, lab_CustomerStage_Reserve, "lab_CustomerStage_Reserve", "约看");

            DD_SetIntervalLabel(panel_CustomerStage_Reserve);



            //带看
            panel_CustomerStage_TakeLook = new Panel();
            DD_SetItemPanel(2, panel_CustomerStage_TakeLook, "panel_CustomerStage_TakeLook");

            lab_CustomerStage_TakeLook = new Label();
            lab_CustomerStage_TakeLook.Tag = 10;
            DD_SetItemLabel(panel_CustomerStage_TakeLook, lab_CustomerStage_TakeLook, "lab_CustomerStage_TakeLook", "带看");

            DD_SetIntervalLabel(panel_CustomerStage_TakeLook);



            //议价
            panel_CustomerStage_Bargain = new Panel();
            DD_SetItemPanel(3, panel_CustomerStage_Bargain, "panel_CustomerStage_Bargain");

            lab_CustomerStage_Bargain = new Label();
            lab_CustomerStage_Bargain.Tag = 15;
            DD_SetItemLabel(panel_CustomerStage_Bargain, lab_CustomerStage_Bargain, "lab_CustomerStage_Bargain", "议价");

            DD_SetIntervalLabel(panel_CustomerStage_Bargain);



            //成交
            panel_CustomerStage_Clinch = new Panel();
            DD_SetItemPanel(4, panel_CustomerStage_Clinch, "panel_CustomerStage_Clinch");

            lab_CustomerStage_Clinch = new Label();
            lab_CustomerStage_Clinch.Tag = 20;
            DD_SetItemLabel(panel_CustomerStage_Clinch, lab_CustomerStage_Clinch, "lab_CustomerStage_Clinch", "成交");


            // The last panel sits at 4 × (22 + 40) = 248 and is 40 wide, so the width becomes 248
            // + 40 + 2 = 290 with the defaults.
            this.Width = panel_CustomerStage_Clinch.Location.X + panel_CustomerStage_Clinch.Width + 2;
        }


        private void DD_SetItemPanel(int index, Panel panel, String name)
        {
            // The x position equals index × (interval + width), so the zero branch gives the same
            // result. Index 2 lands at 2 × 62 = 124.
            int x = (index == 0) ? 0 : (index * ItemPanelInterval + index * ItemPanelWidth);

            // Every stage starts in the not-reached colour until DD_SetStage runs.
            panel.BackColor = this.StageColor0;
            panel.Location = new Point(x, 0);
            panel.Name = name;
            panel.Size = new Size(this.ItemPanelWidth, this.ItemPanelHeight);
            this.Controls.Add(panel);
        }

        private void DD_SetItemLabel(Panel panel, Label label, String name, String text)
        {
            label.AutoSize = true;
            // The label copies its panel's colour now. DD_SetStage later sets both together so the
            // two stay the same.
            label.BackColor = panel.BackColor;
            label.Font = new Font("SimSun", ItemFontEmSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label.ForeColor = Color.White;
            label.Name = name;
            label.Size = new Size(42, 17);
            label.Text = text;
            // Text and font must already be set, because PreferredWidth and PreferredHeight are
            // measured from them.
            DD_SetLocation(panel.Width, panel.Height, label.PreferredWidth, label.PreferredHeight, label);
            panel.Controls.Add(label);
            this._stageLabelList.Add(label);
        }

        private void DD_SetIntervalLabel(Panel panel)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Size = new Size(15, 15);
            label.Text = ">";
            // This centres the ">" in the gap: panel right edge plus half the interval (11) minus
            // half the label's preferred width.
            int x = panel.Location.X + panel.Width + ItemPanelInterval / 2 - label.PreferredWidth / 2;
            int y = panel.Location.Y + panel.Height / 2 - label.PreferredHeight / 2;
            label.Location = new Point(x, y);
            this.Controls.Add(label);
        }

        private void DD_SetLocation(int pW, int pH, int cW, int cH, Control c)
        {
            // Integer centring: in a 40×18 panel, a label 28 pixels wide gets x = 20 − 14 = 6.
            int x = pW / 2 - cW / 2;
            int y = pH / 2 - cH / 2;
            c.Location = new Point(x, y);
        }


        public void DD_SetStage(int stage)
        {
            foreach (Label label in this._stageLabelList)
            {


                int cur = stage;
                // The threshold is read back from Tag through its string form.
                int son = Int32.Parse(label.Tag.ToString());
                // Stages fill cumulatively. With stage 10, the tags 0, 5 and 10 colour as reached
                // while 15 and 20 stay grey. Stage 12 gives the same result, and any negative
                // stage leaves all five grey.
                if (cur >= son)
                {
                    label.BackColor = this.StageColor1;
                    // The parent is the stage panel, so the whole block changes colour and not
                    // just the text area.
                    label.Parent.BackColor = this.StageColor1;
                }
                else
                {
                    label.BackColor = this.StageColor0;
                    label.Parent.BackColor = this.StageColor0;
                }
            }
        }

    }
}
