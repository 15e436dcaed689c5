using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 发布与录入的个人设置（房源编号、默认物业、描述模板、打印、刷新时间、图片处理等），
    /// 存在用户数据目录的 PostSetting.xml 中；Update… 方法和可写的开关改完即保存。
    /// 压盖图是同目录的 override.png。
    /// </summary>
    public class PostEnableSiteManage
    {
        public const string FileName = "PostSetting.xml";
        public const string OverrideImageFileName = "override.png";

        private static readonly object Sync = new object();
        private static PostEnableSiteManage _instance;
        private bool _editModel;
        private bool _isWater;
        private Image _overrideImage;
        private bool _overrideImageLoaded;

        public PostEnableSiteManage()
        {
            HouseNo = 1;
            ServiceMoney = 1f;
            PrintColor = -1;
            RefreshTimes = new List<Size>();
            RefreshMinutes = new List<int>();
            TopContent = string.Empty;
            TopContentValue = string.Empty;
            BottomContent = string.Empty;
            BottomContentValue = string.Empty;
        }

        public static PostEnableSiteManage Instance
        {
            get
            {
                lock (Sync)
                {
                    // 每个用户一份：换了登录用户就读新用户目录下的设置
                    string path = Path.Combine(CityManager.UserPath, FileName);
                    if (_instance == null || _instance.FilePath != path)
                    {
                        _instance = Load(path);
                    }
                    return _instance;
                }
            }
        }

        [XmlIgnore]
        public string FilePath { get; private set; }

        #region 录入

        /// <summary>房源录入窗口的简洁模式。</summary>
        public bool EditModel
        {
            get { return _editModel; }
            set
            {
                _editModel = value;
                SaveIfLoaded();
            }
        }

        /// <summary>下一个自编房源号。</summary>
        public int HouseNo { get; set; }

        public int SellSearchType { get; set; }

        public int RentSearchType { get; set; }

        /// <summary>默认佣金（%）。</summary>
        public float ServiceMoney { get; set; }

        public string Wymc { get; set; }

        public string CommonName { get; set; }

        /// <summary>"检查公司|佣金|单位|押|付|自动户室号"，以 | 分隔。</summary>
        public string Company { get; set; }

        public bool Heating { get; set; }

        /// <summary>业主心态。</summary>
        public string XinTai { get; set; }

        /// <summary>小区配套。</summary>
        public string PeiTao { get; set; }

        /// <summary>服务介绍。</summary>
        public string Fuwu { get; set; }

        public string TaxInfo { get; set; }

        public void UpdateHouseNo()
        {
            HouseNo++;
            Save();
        }

        public void UpdateWymc(string wymc, string commonName, string company, float serviceMoney, bool heating)
        {
            Wymc = wymc;
            CommonName = commonName;
            Company = company;
            ServiceMoney = serviceMoney;
            Heating = heating;
            Save();
        }

        public void UpdateYezhu(string xinTai, string peiTao, string fuwu, string taxInfo)
        {
            XinTai = xinTai;
            PeiTao = peiTao;
            Fuwu = fuwu;
            TaxInfo = taxInfo;
            Save();
        }

        #endregion

        #region 描述模板

        /// <summary>发布时加在描述前面的内容（没有启用时为空）。</summary>
        public string TopContent { get; set; }

        /// <summary>保存的开头内容（启用与否都保留）。</summary>
        public string TopContentValue { get; set; }

        public string BottomContent { get; set; }

        public string BottomContentValue { get; set; }

        public void UpdateTopContent(bool enabled, string content)
        {
            TopContentValue = content ?? string.Empty;
            TopContent = enabled ? TopContentValue : string.Empty;
            Save();
        }

        public void UpdateBottomContent(bool enabled, string content)
        {
            BottomContentValue = content ?? string.Empty;
            BottomContent = enabled ? BottomContentValue : string.Empty;
            Save();
        }

        #endregion

        #region 打印

        public string Weixin { get; set; }

        public int PrintStyle { get; set; }

        /// <summary>主色 ARGB，-1 为没有设置。</summary>
        public int PrintColor { get; set; }

        public bool IsHorizontal { get; set; }

        /// <summary>图片大小：0 大图，1 中图。</summary>
        public int PicType { get; set; }

        public void UpdatePrintInfo(string weixin, int printStyle, int printColor, bool isHorizontal, int picType)
        {
            Weixin = weixin;
            PrintStyle = printStyle;
            PrintColor = printColor;
            IsHorizontal = isHorizontal;
            PicType = picType;
            Save();
        }

        #endregion

        #region 发布与刷新

        /// <summary>定时发布的间隔（分钟），0 为立即发布。</summary>
        public int PostMinute { get; set; }

        /// <summary>定时刷新的时刻：Width 为小时，Height 为分钟。</summary>
        public List<Size> RefreshTimes { get; set; }

        /// <summary>刷新设置中可选的 12 个分钟数。</summary>
        public List<int> RefreshMinutes { get; set; }

        #endregion

        #region 图片

        /// <summary>图片加水印。</summary>
        public bool IsWater
        {
            get { return _isWater; }
            set
            {
                _isWater = value;
                SaveIfLoaded();
            }
        }

        /// <summary>下载的图片自动去掉网站水印。</summary>
        public bool IsAutoClearWater { get; set; }

        /// <summary>下载的图片按网站的截取区域裁掉水印。</summary>
        public bool IsCaptureImage { get; set; }

        /// <summary>下载的图片用压盖图盖住网站水印。</summary>
        public bool IsOverrideImage { get; set; }

        /// <summary>压盖图（用户数据目录的 override.png），没有时为 null。</summary>
        [XmlIgnore]
        public Image OverrideImage
        {
            get
            {
                if (!_overrideImageLoaded)
                {
                    _overrideImageLoaded = true;
                    string path = FilePath == null ? null : Path.Combine(Path.GetDirectoryName(FilePath), OverrideImageFileName);
                    if (path != null && File.Exists(path))
                    {
                        try
                        {
                            _overrideImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
                        }
                        catch (ArgumentException ex)
                        {
                            LogManager.Error("PostEnableSiteManage.OverrideImage", ex);
                        }
                    }
                }
                return _overrideImage;
            }
        }

        public bool IsCaptureClear58Js { get; set; }

        public bool IsCaptureClear58Iframe { get; set; }

        public bool IsCaptureClearGanjiJs { get; set; }

        public bool IsCaptureClearGanjiIframe { get; set; }

        #endregion

        #region 读写

        /// <summary>
        /// 读设置文件；没有或读不了时用默认值。
        /// </summary>
        public static PostEnableSiteManage Load(string path)
        {
            PostEnableSiteManage setting = null;
            if (File.Exists(path))
            {
                try
                {
                    using (FileStream stream = File.OpenRead(path))
                    {
                        setting = (PostEnableSiteManage)new XmlSerializer(typeof(PostEnableSiteManage)).Deserialize(stream);
                    }
                }
                catch (InvalidOperationException ex)
                {
                    LogManager.Error("PostEnableSiteManage.Load " + path, ex);
                }
            }
            if (setting == null)
            {
                setting = new PostEnableSiteManage();
            }
            if (setting.RefreshMinutes.Count < 12)
            {
                setting.RefreshMinutes.Clear();
                for (int i = 0; i < 12; i++)
                {
                    setting.RefreshMinutes.Add(i * 5);
                }
            }
            setting.FilePath = path;
            return setting;
        }

        /// <summary>保存到设置文件。</summary>
        public void Save()
        {
            if (FilePath == null)
            {
                return;
            }
            lock (Sync)
            {
                string temp = FilePath + ".tmp";
                using (FileStream stream = File.Create(temp))
                {
                    new XmlSerializer(typeof(PostEnableSiteManage)).Serialize(stream, this);
                }
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                File.Move(temp, FilePath);
            }
        }

        private void SaveIfLoaded()
        {
            if (FilePath != null)
            {
                Save();
            }
        }

        #endregion
    }
}
