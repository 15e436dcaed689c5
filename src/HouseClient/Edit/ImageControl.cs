/*
 * Shows one house photo as a square thumbnail panel with left and right arrows, an optional
 * category combo box, cover and delete links and a rotate button, all laid out by the constructor.
 * Clicking the thumbnail opens a modal edit dialog over the editor's three image lists, joined in
 * Show, HouseType, AreaShow order. The arrows, the cover link and type changes move HouseImage
 * objects within or between those shared lists, copying local files into a temp folder under
 * CityManager.CurrentPath. Each of these actions then calls BindImages so the editor rebuilds its
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using HouseCommon;
using System.IO;
using System.Drawing.Imaging;
using Gipmis.Client.Controls;
using System.Drawing.Drawing2D;
using HouseClientHelper.Common;
using HouseClientHelper.Ui;
using HouseClientHelper;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace HouseClient
{
    public class ImageControl : Panel
    {
        #region 属性
        /// <summary>
        /// Side length in pixels of the thumbnail box and the width of the whole control; the
        /// picture is scaled to two pixels less (68 by default) to fit inside the single-pixel
        /// border. Being static, a change affects every control built afterwards.
        /// </summary>
        public static int _defaultWidth = 70;
        private PictureBox _picBox;
        private LinkLabel _linkLabel;
        private LinkLabel _linkSetDefault;
        private ImageButton _imgRotate;
        private ComboBox _comboBox;
        private bool _isShowTitle;
        private string _picPath = null;
        private HouseImage _img;
        /// <summary>
        /// ChangeImageType and SetDefaultImages modify the lists through this field, but the
        /// constructor never sets it, so the creator must assign it first. SetDefaultImages reads
        /// the Show list count through _editor, so both must refer to the same editor.
        /// </summary>
        public HouseEdit Edit;
        private HouseData _data;
        private HouseEdit _editor;
        /// <summary>
        /// Total clockwise rotation from the rotate button, always 0, 90, 180 or 270; only the
        /// thumbnail bitmap is turned here, and this value is what records the rotation.
        /// </summary>
        public int Rotate = 0;
        private int _height = 0;
        public EventHandler SetDefaultEvent;
        /// <summary>
        /// Raised by the delete link with this control as sender; the control itself removes
        /// nothing.
        /// </summary>
        public EventHandler DeleteEvent;

        /// <summary>
        /// 图片本地全路径
        /// </summary>
        public string PicPath
        {
            get { return this._picPath; }
            // The path is stored before loading, so PicPath holds the value even when no image is
            // read; in that case the thumbnail keeps its previous picture.
            set
            {
                _picPath = value;
                Image image = ImageDeal.GetImageFromFile(value);
                if (image != null)
                {


                    // Dimensions are read before scaling because ScalePic disposes the loaded
                    // image.
                    int originalWidth = image.Width;
                    int originalHeight = image.Height;

                    int w = _defaultWidth - 2;
                    int h = _defaultWidth - 2;
                    image = ScalePic(image, w, h);

                    // For a 1024 by 768 source the caption is "1024*768", so the real resolution
                    // stays visible on the scaled thumbnail.
                    string text = originalWidth + "*" + originalHeight;
                    Font printFont = new Font("宋体", 9);
                    SolidBrush whiteBrush = new SolidBrush(Color.White);
                    SolidBrush blackBrush = new SolidBrush(Color.Black);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        // Four black copies offset by a pixel around the white text at (2, 20)
                        // form an outline that stays readable on light and dark photos.
                        g.DrawString(text, printFont, blackBrush, 1, 20);
                        g.DrawString(text, printFont, blackBrush, 1, 19);
                        g.DrawString(text, printFont, blackBrush, 2, 21);
                        g.DrawString(text, printFont, blackBrush, 2, 19);
                        g.DrawString(text, printFont, whiteBrush, 2, 20);
                    }

                    if (_picBox != null) _picBox.Image = image;

                }
            }
        }

        /// <summary>
        /// Stretches the whole source onto a new bitmap of exactly nWidth by nHeight without
        /// keeping the aspect ratio, so a 1024x768 photo becomes 68x68. The source is disposed
        /// here, so the caller may use only the returned bitmap.
        /// </summary>
        private Image ScalePic(Image img, int nWidth, int nHeight)
        {
            int width = nWidth;
            int height = nHeight;
            Image sImage = new Bitmap(nWidth, nHeight);
            Graphics g = Graphics.FromImage(sImage);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            g.Clear(Color.Transparent);
            g.DrawImage(img,
                new Rectangle(0, 0, width, height),
                new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);

            img.Dispose();
            g.Dispose();
            return sImage;
        }

        /// <summary>
        /// Disposes the thumbnail bitmap and the picture box before the base panel; any exception
        /// raised on the way is caught and ignored.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                _picBox.Image.Dispose();
                _picBox.Dispose();
                base.Dispose(disposing);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Null when the control was built with isShowTitle false.
        /// </summary>
        public ComboBox Combox
        {
            get
            {

                return this._comboBox;
            }
        }

        #endregion
        /// <summary>
        /// data chooses the category items and editer supplies the image lists that every action
        /// reads; the panel joins parent before any child is created.
        /// </summary>
        public ImageControl(bool isShowTitle, Control parent, HouseImage img,HouseData data,HouseEdit editer)
        {
            parent.Controls.Add(this);
            this._isShowTitle = isShowTitle;
            this._img = img;
            this._data = data;
            this._editor = editer;

            this._picBox = new PictureBox();
            this._picBox.SizeMode = PictureBoxSizeMode.StretchImage;

            this._picBox.Cursor = Cursors.Hand;
            // Builds a new joined list so the dialog can step across all images; null lists are
            // skipped and any failure is logged instead of thrown.
            _picBox.Click += delegate
            {
                try
                {
                    List<HouseImage> lis = new List<HouseImage>();
                    if (_editor._houseImageList != null)
                    {
                        lis.AddRange(_editor._houseImageList);
                    }
                    if (_editor._houseTypeImageList != null)
                    {
                        lis.AddRange(_editor._houseTypeImageList);
                    }
                    if (_editor._houseAreaImageList != null)
                    {
                        lis.AddRange(_editor._houseAreaImageList);
                    }
                    this.ShowEditForm(this._picPath, this._img, lis);
                }
                catch (Exception ex)
                {
                    LogManager.Error("HouseEdit.ImageControl", ex);
                }
            };

            this._picBox.Size = new System.Drawing.Size(_defaultWidth, _defaultWidth);
            this._picBox.BorderStyle = BorderStyle.FixedSingle;

            PictureBox pb1 = new PictureBox();
            pb1.Image = ResourceManager.GetImage("Images.Back.png");
            pb1.Width = 18;
            pb1.Height = 18;
            pb1.BackColor = Color.Transparent;
            pb1.Click += new EventHandler(btnLeft_Click);
            _picBox.Controls.Add(pb1);

            // Mirrored copy of the left arrow icon, placed at x = 70 - 18 = 52 so it sits in the
            // thumbnail's top-right corner.
            PictureBox pb2 = new PictureBox();
            Bitmap bmp = new Bitmap(ResourceManager.GetImage("Images.Back.png"));
            bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
            pb2.Image = bmp;
            pb2.Width = 18;
            pb2.Left = _defaultWidth - 18;
            pb2.Height = 18;
            pb2.BackColor = Color.Transparent;
            pb2.Click += new EventHandler(btnRight_Click);
            _picBox.Controls.Add(pb2);

            this.Left = 2;
            this.Width = _defaultWidth;
            this.Controls.Add(this._picBox);

            /*
             * 分布一下自己的高度和宽度
             */
            int space = 5;
            // Vertical layout cursor: with the default width, rows below the thumbnail start at 70
            // + 5 = 75, and each row advances it by its height plus the 5-pixel gap.
            int top = _defaultWidth + space;
            if(isShowTitle)
            {
                this._comboBox = new ComboBox();
                string[] items = null;
                // HaiwaiPropertyShow and Land each get their own list; every other sub type, and a
                // null data, gets the nine-entry list, whose first item becomes the initial text.
                if (data != null && data.SubType == HouseDataSubType.HaiwaiPropertyShow)
                {
                    items = new string[] { "办公区域", "楼内公共区域", "外立面" };
                }
                else
                {
                    if (data != null && data.SubType == HouseDataSubType.Land)
                    {
                        items = new string[] { "内部图", "外立面" };
                    }
                    else
                    {
                        items = new string[] { "室内图", "卧室", "客厅", "餐厅", "阳台", "卫生间", "厨房", "储物间", "书房" };
                    }
                }

                this._comboBox.Items.AddRange(items);
                this._comboBox.Top = top;
                this._comboBox.Text = items[0];

                top += this._comboBox.Height + space;
                this._comboBox.Width = _defaultWidth;
                this.Controls.Add(this._comboBox);
            } 
            
             // Cover and delete links share one row at the cursor; the cover link is right-aligned
             // at 70 - 30 = 40 and the delete link keeps the left edge.
             this._linkSetDefault = new LinkLabel();
             this._linkSetDefault.Top = top;
             this._linkSetDefault.Text = "封面";
             this._linkSetDefault.Width = 30;
             this._linkSetDefault.Click += this._setDefaultClick;
             this._linkSetDefault.Left = ImageControl._defaultWidth - this._linkSetDefault.Width;
             this.Controls.Add(this._linkSetDefault);

             this._linkLabel = new LinkLabel();
             this._linkLabel.Top = top;
             this._linkLabel.Text = "删除";
             this._linkLabel.Width = 30;
             this._linkLabel.Tag = this;
             this._linkLabel.Click += new EventHandler(_linkLabel_Click);
             this.Controls.Add(this._linkLabel);
 
            //旋转图片
            this._imgRotate = new ImageButton();
            this._imgRotate.Size = new System.Drawing.Size(20, 20);
            // Sits over the bottom of the thumbnail (its bottom edge minus the 20-pixel button)
            // and is brought to the front so the picture box does not hide it.
            this._imgRotate.Top = _picBox.Top + _picBox.Height - 20;
            this._imgRotate.Image = HouseClientHelper.Properties.Resources.rotate;
            this._imgRotate.Text = "旋转";
            this._imgRotate.BackColor = Color.White;
            this._imgRotate.Click += this._imgRotate_Click;
            this.Controls.Add(this._imgRotate);
            this._imgRotate.BringToFront();


            // Height ends at the bottom of the link row, so it grows by the combo row when a title
            // is shown; parents read it through CurHeight.
            this._height = top + _linkLabel.Height;
            this.Size = new Size(ImageControl._defaultWidth, this._height);
        }



        /// <summary>
        /// Each click adds 90 and wraps at 360, so four clicks bring Rotate back to 0, and turns
        /// the current thumbnail bitmap 90 degrees clockwise.
        /// </summary>
        void _imgRotate_Click(object sender, EventArgs e)
        {
            this.Rotate += 90;
            this.Rotate %= 360;
            this._picBox.Image = HouseEditHelper.Rotate((Bitmap)this._picBox.Image, 90);//顺时针旋转90度        
        }

        public void SetDefaultVsiable(bool visable)
        {
            this._linkSetDefault.Visible = visable;
        }
       

        #region 图片左移，右移
        void btnRight_Click(object sender, EventArgs e)
        {
            MoveImageTypes(this._img, true);
        }
        void btnLeft_Click(object sender, EventArgs e)
        {
            MoveImageTypes(this._img, false);
        }

        /// <summary>
        /// Moves img one step in the joined Show, HouseType, AreaShow sequence: inside its own list
        /// it swaps with the neighbour, and at either end it changes type, which appends it to the
        /// adjacent type's list, wrapping from Show back to AreaShow and from AreaShow on to Show.
        /// If the image is not found or its list is null, nothing changes and no rebind happens.
        /// </summary>
        void MoveImageTypes(HouseImage img, bool right)
        {
            int index = -1;
            List<HouseImage> li = null;
            if (img.ImageType == HouseImageEnum.AreaShow)
            {
                if (_editor._houseAreaImageList != null)
                {
                    index = _editor._houseAreaImageList.IndexOf(img);
                    li = _editor._houseAreaImageList;
                }

            }
            else if (img.ImageType == HouseImageEnum.HouseType)
            {
                if (_editor._houseTypeImageList != null)
                {
                    index = _editor._houseTypeImageList.IndexOf(img);
                    li = _editor._houseTypeImageList;
                }
               
            }
            else if (img.ImageType == HouseImageEnum.Show)
            {
                if (_editor._houseImageList != null)
                {
                    index = _editor._houseImageList.IndexOf(img);
                    li = _editor._houseImageList;
                }
             
            }
            if (index > -1)
            {
                if (!right)
                {
                    // Example: in [A, B, C] moving C left gives index 2, and SwapImage(C, B, 1)
                    // yields [A, C, B].
                    if (index > 0)
                    {
                        //与当前位置相同类型的进行交换
                        HouseImage upImg = li[index - 1];
                        this.SwapImage(img, upImg, index - 1, li);

                    }
                    else
                    {
                        //修改当前照片的类型为，类型在前一个照片的类型
                        HouseImageEnum newType;
                        if (img.ImageType == HouseImageEnum.Show)
                        {
                            newType = HouseImageEnum.AreaShow;
                        }
                        else if (img.ImageType == HouseImageEnum.HouseType)
                        {
                            newType = HouseImageEnum.Show;
                        }
                        else
                        {
                            newType = HouseImageEnum.HouseType;
                        }
                        ChangeImageType(this._img, newType);
                    }
                }
                else
                {
                    // The neighbour is passed first so img ends at index + 1; moving A right in
                    // [A, B, C] gives [B, A, C].
                    if (index < li.Count - 1)
                    {
                        //与当前位置相同类型的进行交换
                        HouseImage upImg = li[index + 1];
                        this.SwapImage(upImg, img, index, li);
                    }
                    else
                    {
                        //修改当前照片的类型为，类型在前一个照片的类型
                        HouseImageEnum newType;
                        if (img.ImageType == HouseImageEnum.Show)
                        {
                            newType = HouseImageEnum.HouseType;
                        }
                        else if (img.ImageType == HouseImageEnum.HouseType)
                        {
                            newType = HouseImageEnum.AreaShow;
                        }
                        else
                        {
                            newType = HouseImageEnum.Show;
                        }
                        ChangeImageType(this._img, newType);
                    }

                }
                _editor.BindImages();
            }
        }

        /// <summary>
        /// 交换路径
        /// </summary>
        /// <param name="img"></param>
        /// <param name="img2"></param>
        /// <param name="li"></param>
        void SwapImage(HouseImage img, HouseImage img2, int index, List<HouseImage> li)
        {
            string imgPath1 = img.LocalImage;
            string imgPath2 = img2.LocalImage;
            string originalImgExtendName = StringResource.ImageExtName;
            string tempfile_del_1 = null;
            // When a sibling file with the StringResource.ImageExtName suffix exists, that sibling
            // becomes the source, and the plain file, if present, is remembered for deletion.
            if (imgPath1.StartsWith(CityManager.CurrentPath, StringComparison.InvariantCultureIgnoreCase) && File.Exists(imgPath1 + originalImgExtendName))
            {
                if (File.Exists(imgPath1))
                {
                    tempfile_del_1 = imgPath1;
                }
                imgPath1 = imgPath1 +  originalImgExtendName;
            }
            string tempfile_del_2 = null;
            if (imgPath2.StartsWith(CityManager.CurrentPath, StringComparison.InvariantCultureIgnoreCase) && File.Exists(imgPath2 + originalImgExtendName))
            {
                if (File.Exists(imgPath2))
                {
                    tempfile_del_2 = imgPath2;
                }
                imgPath2 = imgPath2 +  originalImgExtendName;
            }

            // Every copy gets a 32-character GUID name with a .jpg extension, whatever the source
            // format.
            string prefix = ".jpg";

            string destFolder = Path.Combine(CityManager.CurrentPath, "temp");
            string tempSourceFile = string.Empty;
            // A source under the current path is first copied to its own temp file, and that copy
            // then serves as the source for the final copy.
            if (imgPath1.StartsWith(CityManager.CurrentPath, StringComparison.InvariantCultureIgnoreCase))
            {
                string n = string.Empty;
                string fileName = Guid.NewGuid().ToString("N") + prefix;

                n = Path.Combine(destFolder, fileName);
                File.Copy(imgPath1, n);
                tempSourceFile = imgPath1; 
                imgPath1 = n;
            }

            string tempSourceFile2 = string.Empty;
            if (imgPath2.StartsWith(CityManager.CurrentPath, StringComparison.InvariantCultureIgnoreCase))
            {
                string n = string.Empty;
                string fileName = Guid.NewGuid().ToString("N") + prefix;

                n = Path.Combine(destFolder, fileName);
                File.Copy(imgPath2, n);
                tempSourceFile2 = imgPath2;
                imgPath2 = n;
            }
            img.Id = 0;
            img2.Id = 0;

            // Old paths of the first image are keyed by img3's bare file name: Img1 holds the
            // plain file when one was found, otherwise the source, and Img2 gets the source only
            // when both exist. The second image uses img4's name the same way.
            string img3String = Guid.NewGuid().ToString("N") + prefix;
            string img3 = Path.Combine(destFolder, img3String);
            if (!string.IsNullOrEmpty(tempfile_del_1))
            {
                HouseEdit.dictImageDelPath[img3String] = new HouseEdit.DelImageArgs();
                HouseEdit.dictImageDelPath[img3String].Img1 = tempfile_del_1;
            }
            if (!string.IsNullOrEmpty(tempSourceFile))
            {
                HouseEdit.DelImageArgs ar;
                if (!HouseEdit.dictImageDelPath.TryGetValue(img3String, out ar))
                {
                    HouseEdit.dictImageDelPath[img3String] = new HouseEdit.DelImageArgs();
                    HouseEdit.dictImageDelPath[img3String].Img1 = tempSourceFile;
                }
                else
                {
                    ar.Img2 = tempSourceFile;
                }
            }

            string img4String = Guid.NewGuid().ToString("N") + prefix;
            string img4 = Path.Combine(destFolder, img4String);
            if (!string.IsNullOrEmpty(tempfile_del_2))
            {
                HouseEdit.dictImageDelPath[img4String] = new HouseEdit.DelImageArgs();
                HouseEdit.dictImageDelPath[img4String].Img1 = tempfile_del_2;
            }
            if (!string.IsNullOrEmpty(tempSourceFile2))
            {
                HouseEdit.DelImageArgs ar;
                if (!HouseEdit.dictImageDelPath.TryGetValue(img4String, out ar))
                {
                    HouseEdit.dictImageDelPath[img4String] = new HouseEdit.DelImageArgs();
                    HouseEdit.dictImageDelPath[img4String].Img1 = tempSourceFile2;
                }
                else
                {
                    ar.Img2 = tempSourceFile2;
                }
            }

            // img receives img4, a copy of its own source, and img2 receives img3, a copy of its
            // own, so only the file names change and not which picture belongs to which record.
            File.Copy(imgPath2, img3);
            File.Copy(imgPath1, img4);
            img.LocalImage = img4;
            img2.LocalImage = img3;

            // Removing both and reinserting them at index and index + 1 puts them side by side in
            // that order, wherever they were before.
            li.Remove(img);
            li.Remove(img2);
            li.Insert(index, img);
            li.Insert(index + 1, img2);
        }

        #endregion


        /// <summary>
        /// 照片类型更改
        /// </summary>
        void imgButton_Click(object sender, EventArgs e)
        {
            // The button's Tag holds a combo box whose SelectedIndex is cast straight to
            // HouseImageEnum, so the item order must match the enum values. The editor is rebound
            // only when the type changes, and the button's form is closed either way.
            Button button = sender as Button;
            ComboBox cb = button.Tag as ComboBox;
            HouseImageEnum imgType = (HouseImageEnum)(cb.SelectedIndex);
            if (imgType != this._img.ImageType)
            {
                ChangeImageType(this._img, imgType);

                _editor.BindImages();
            }
            (button.Parent as Form).Close();

        }

        /// <summary>
        /// Makes img the cover by forcing it to Show and taking it out of every list. With no other
        /// Show image ChangeImageType puts it alone into the Show list; otherwise SwapImage inserts
        /// it at index 0 and pushes the former first image to index 1.
        /// </summary>
        private void SetDefaultImages(HouseImage img)
        {
            img.ImageType = HouseImageEnum.Show;
            Edit._houseImageList.Remove(img);
            Edit._houseAreaImageList.Remove(img);
            Edit._houseTypeImageList.Remove(img);
            if (_editor._houseImageList.Count == 0)
            {
                this.ChangeImageType(img, img.ImageType);
            }
            else
            {
                SwapImage(img, _editor._houseImageList[0], 0, _editor._houseImageList);
            }
           
            this._editor.BindImages();
        }

        /// <summary>
        /// Removes img from all three lists, so it never appears twice, then appends it to the list
        /// for imgType; AreaShow and Show have their own lists and every other value goes to the
        /// HouseType list. Its Id is reset to 0, and a file under CityManager.CurrentPath is copied
        /// to an extension-less GUID name in the temp folder and then deleted. All three lists on
        /// Edit must be non-null.
        /// </summary>
        public void ChangeImageType(HouseImage img, HouseImageEnum imgType)
        {
            img.ImageType = imgType;
            Edit._houseImageList.Remove(img);
            Edit._houseAreaImageList.Remove(img);
            Edit._houseTypeImageList.Remove(img);

            List<HouseImage> li = null;
            switch (img.ImageType)
            {
                case HouseImageEnum.AreaShow:
                    li = Edit._houseAreaImageList;
                    break;
                case HouseImageEnum.Show:
                    li = Edit._houseImageList;
                    break;
                default:
                    li = Edit._houseTypeImageList;
                    break;

            }
            img.Id = 0;

            string sourceFile = img.LocalImage;
            string originalImgExtendName = StringResource.ImageExtName;
            // When the sibling with the original extension exists, the plain file is deleted and
            // the sibling becomes the file to relocate.
            if (File.Exists(sourceFile + originalImgExtendName))
            {
                if (File.Exists(sourceFile))
                {
                    File.Delete(sourceFile);
                }
                sourceFile = sourceFile + originalImgExtendName;
            }

            string destFolder = Path.Combine(CityManager.CurrentPath, "temp");
            // Only files inside the current path are relocated; for other paths LocalImage is left
            // unchanged.
            if (sourceFile.StartsWith(CityManager.CurrentPath, StringComparison.InvariantCultureIgnoreCase))
            {
                string n = string.Empty;
                n = Path.Combine(destFolder, Guid.NewGuid().ToString("N"));
                File.Copy(sourceFile, n);
                File.Delete(sourceFile);
                sourceFile = n;
                img.LocalImage = sourceFile;
            }
            li.Add(img);
        }
        void _linkLabel_Click(object sender, EventArgs e)
        {
            if (this.DeleteEvent != null)
            {
                this.DeleteEvent(this, e);
            }
        }

        void _setDefaultClick(object sender, EventArgs e)
        {
            this.SetDefaultImages(this._img);
        }

        /// <summary>
        /// Hides Control.Text so the control's text is the selected category; the setter does
        /// nothing when no combo box exists.
        /// </summary>
        public new string Text
        {
            get
            {
                return this._comboBox.Text;
            }
            set
            {
                if (this._comboBox != null)
                {
                    this._comboBox.Text = value;
                }
            }
        }

        public int CurHeight
        {
            get
            {
                return this._height;
            }
        }


        /// <summary>
        /// 显示编辑窗口
        /// </summary>
        /// <param name="editItem"></param>
        private void ShowEditForm(string path, HouseImage hi, List<HouseImage> imgs)
        {
            // Shows the dialog modally and rebinds the editor only if it reports a save; the
            // bitmap it leaves in pictureBox1.Tag is then disposed, followed by the form.
            HouseEditImage form = new HouseEditImage();
            form.Icon = _editor.Icon;
            form.Initial(hi, imgs, this);
            form.ShowDialog();
            if (form.IsSave)
            {
                _editor.BindImages();
            }
            if (form.pictureBox1.Tag != null)
            {
                (form.pictureBox1.Tag as Bitmap).Dispose();
            }
            form.Dispose();
        }
    }
}
