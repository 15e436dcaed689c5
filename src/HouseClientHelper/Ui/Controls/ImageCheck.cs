/*
 * Shows a check box with an image thumbnail beneath it, filled by Initial with the caption, path
 * and picture. ClickHandler fires only when the user toggles the box, because the Checked setter
 * clears isChange around its own change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClientHelper.Ui.Controls
{
    public partial class ImageCheck : UserControl
    {
        public ImageCheck()
        {
            InitializeComponent();
        }
        public bool Checked
        {
            get
            {
                return this.checkBox1.Checked;
            }
            set
            {
                this.isChange = false;
                this.checkBox1.Checked = value;
                this.isChange = true;
            }
        }

        private string _imgPath = null;
        public string ImgPath
        {
            get
            {
                return this._imgPath;
            }
        }



        public void Initial(string text, string imgPath)
        {
            this.checkBox1.Text = text;
            // The path is stored before loading, so ImgPath holds it whatever the loader returns.
            this._imgPath=imgPath;
            this.pictureBox1.Image = HouseClient.ImageDeal.GetImageFromFile(imgPath);       
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isChange)
            {
                if (ClickHandler != null)
                {
                    ClickHandler(this, e);
                }
            }
        }

    }
}
