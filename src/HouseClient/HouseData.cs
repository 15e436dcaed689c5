using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 下载一张房源图片，返回下载到的图片；失败返回 null。
    /// </summary>
    public delegate Image DownloadImageDelegate(HouseImage img);

    /// <summary>
    /// 房源。既是本地保存与云端通讯的房源类（protobuf 契约），也是各站点采集类（…SpiderForBrowser）的基类：
    /// 采集类重写 GetData/GetSellData/GetRentData/GetDataByUrl，从页面填充自身的字段。
    /// </summary>
    [ProtoContract]
    public partial class HouseData
    {
        /// <summary>新建房源时税费信息的默认内容</summary>
        public static string TaxInfoDef = "税费各自承担";
        /// <summary>新建房源时小区配套的默认内容</summary>
        public static string XiaoQuPeiTaoDef = "小区环境优美，周边配套齐全";

        private static readonly string[] SubTypeNames = new string[] { "普通住宅", "别墅", "商铺", "写字楼", "厂房", "仓库", "土地", "车位", "求购" };

        public HouseData()
        {
            HouseType = new HouseType();
            HouseFloor = new HouseFloor();
            CustomerData = new CustomerData();
            RentData = new HouseRentData();
            ShopData = new ShopData();
            VillaData = new VillaData();
            OfficeData = new OfficeData();
            UintInfo = new HouseUint();
            Images = new List<HouseImage>();
            HouseTypeImages = new List<HouseImage>();
            AreaImages = new List<HouseImage>();
            HouseSaveImages = new List<HouseImage>();
            VrImages = new List<PanoItem>();
            DownloadVrList = new List<PanoItem>();
            IsCompleteData = true;
        }

        #region 字段
        [ProtoMember(1)]
        public int DbId;
        [ProtoMember(2)]
        public int DataId;
        [ProtoMember(3)]
        public string Id;
        [ProtoMember(4)]
        public int UserId;
        [ProtoMember(5)]
        public HouseDataType DataType;
        [ProtoMember(6)]
        public HouseDataSubType SubType;
        [ProtoMember(7)]
        public string Title;
        [ProtoMember(8)]
        public string Content;
        /// <summary>小区名称</summary>
        [ProtoMember(9)]
        public string AreaName;
        /// <summary>区域</summary>
        [ProtoMember(10)]
        public string Wymc;
        /// <summary>商圈（板块）</summary>
        [ProtoMember(11)]
        public string CommName;
        [ProtoMember(12)]
        public string Address;
        /// <summary>价格：出售为万元，出租为元/月</summary>
        [ProtoMember(13)]
        public float Price;
        [ProtoMember(14)]
        public float BuildArea;
        [ProtoMember(15)]
        public float UseArea;
        [ProtoMember(16)]
        public HouseType HouseType;
        [ProtoMember(17)]
        public HouseFloor HouseFloor;
        /// <summary>建筑年代</summary>
        [ProtoMember(18)]
        public int HouseAge;
        /// <summary>朝向</summary>
        [ProtoMember(19)]
        public string HouseOri;
        /// <summary>装修</summary>
        [ProtoMember(20)]
        public string FitmentType;
        [ProtoMember(21)]
        public string BuildType;
        [ProtoMember(22)]
        public string HouseBuilderType;
        /// <summary>建筑结构</summary>
        [ProtoMember(23)]
        public string Jzjg;
        [ProtoMember(24)]
        public string JZWX;
        [ProtoMember(25)]
        public string Jyxz;
        [ProtoMember(26)]
        public string Privilege;
        [ProtoMember(27)]
        public string IsRent;
        /// <summary>物业费</summary>
        [ProtoMember(28)]
        public float PropFee;
        /// <summary>物业公司</summary>
        [ProtoMember(29)]
        public string PropCompany;
        [ProtoMember(30)]
        public float ServiceCharge;
        [ProtoMember(31)]
        public string Traffic;
        [ProtoMember(32)]
        public string RDQY;
        [ProtoMember(33)]
        public string School;
        [ProtoMember(34)]
        public string MiddleSchool;
        /// <summary>地图坐标 "x,y"</summary>
        [ProtoMember(35)]
        public string MapInfo;
        /// <summary>鉴证号</summary>
        [ProtoMember(36)]
        public string CheckCode;
        [ProtoMember(37)]
        public string CheckCompany = string.Empty;
        [ProtoMember(38)]
        public string TaxInfo;
        [ProtoMember(39)]
        public string TaxValue;
        [ProtoMember(40)]
        public string UserDefineCode;
        [ProtoMember(41)]
        public string HouseCode;
        /// <summary>扩展标志位：1 新房，2 押金，4/8/16 产权年限，32 免佣，64，256 租金单位，512 唯一住房，1024 满五，2048 集中供暖，4096 自供暖，8192 VR</summary>
        [ProtoMember(42)]
        public int HouseExtType;
        [ProtoMember(43)]
        public bool IsNewHouse;
        /// <summary>满二</summary>
        [ProtoMember(44)]
        public bool IsOverFiveYear;
        [ProtoMember(45)]
        public bool IsResidence;
        /// <summary>是否可分割</summary>
        [ProtoMember(46)]
        public bool IsDivisi;
        [ProtoMember(47)]
        public bool IsHaveKey;
        [ProtoMember(48)]
        public bool IsOtherAgent;
        [ProtoMember(49)]
        public string TempCustomerName;
        [ProtoMember(50)]
        public string TempCustomerTel;
        [ProtoMember(51)]
        public CustomerData CustomerData;
        [ProtoMember(52)]
        public HouseRentData RentData;
        [ProtoMember(53)]
        public ShopData ShopData;
        [ProtoMember(54)]
        public VillaData VillaData;
        [ProtoMember(55)]
        public OfficeData OfficeData;
        [ProtoMember(56)]
        public HouseUint UintInfo;
        /// <summary>室内图</summary>
        [ProtoMember(57)]
        public List<HouseImage> Images;
        /// <summary>户型图</summary>
        [ProtoMember(58)]
        public List<HouseImage> HouseTypeImages;
        /// <summary>小区图</summary>
        [ProtoMember(59)]
        public List<HouseImage> AreaImages;
        /// <summary>公司版保存的全部图片</summary>
        [ProtoMember(60)]
        public List<HouseImage> HouseSaveImages;
        [ProtoMember(61)]
        public List<PanoItem> VrImages;
        /// <summary>采集到的 VR 全景</summary>
        [ProtoMember(62)]
        public List<PanoItem> DownloadVrList;
        [ProtoMember(63)]
        public string VideoUrl;
        [ProtoMember(64)]
        public string VideoPath;
        [ProtoMember(65)]
        public string VideoUploadPath;
        /// <summary>视频审核标记文件：内容为 "1" 表示已确认</summary>
        [ProtoMember(66)]
        public string VideoTextPath;
        [ProtoMember(67)]
        public string VideoGuid;
        /// <summary>图片审核标记文件：存在表示图片分类尚未确认</summary>
        [ProtoMember(68)]
        public string ImageCheckPath;
        [ProtoMember(69)]
        public string QrCodePath;
        [ProtoMember(70)]
        public string QrCodeUploadPath;
        [ProtoMember(71)]
        public string HouseQrCode;
        /// <summary>采集来源页</summary>
        [ProtoMember(72)]
        public string CurrentUrl;
        [ProtoMember(73)]
        public DateTime UpdateTime;
        [ProtoMember(74)]
        public DateTime CreateTime;
        [ProtoMember(75)]
        public int HouseAction;
        [ProtoMember(76)]
        public int WeStore;
        [ProtoMember(77)]
        public string Status;
        [ProtoMember(78)]
        public string RefreshId;
        [ProtoMember(79)]
        public string PinyinAreaName;
        [ProtoMember(80)]
        public string PinyinHeadAreaName;
        [ProtoMember(81)]
        public string XiaoQuPeiTao;
        [ProtoMember(82)]
        public string YeZhuXingTai;
        [ProtoMember(83)]
        public string FuWuJieShao;
        [ProtoMember(84)]
        public bool isMorePic;
        [ProtoMember(85)]
        public bool IsCompleteData;

        /// <summary>下载采集图片的临时目录</summary>
        [ProtoIgnore]
        public string TempFilePath;
        [ProtoIgnore]
        public int TotalImageCount;
        /// <summary>发布时先删除站点上的旧房源</summary>
        [ProtoIgnore]
        public bool IsAutoDelete;
        private int _curImageCount;
        /// <summary>采集类提供的图片下载方法；为空时由主窗口下载</summary>
        [ProtoIgnore]
        public DownloadImageDelegate DownloadImageHandler;
        #endregion

        #region 属性
        public int CurImageCount
        {
            get { return _curImageCount; }
        }

        /// <summary>满五</summary>
        public bool OverFiveYear
        {
            get { return (HouseExtType & 1024) == 1024; }
        }

        public bool IsOnlyHouse
        {
            get { return (HouseExtType & 512) == 512; }
        }

        public bool IsAllHeating
        {
            get { return (HouseExtType & 2048) == 2048; }
        }

        public bool IsSelfHeating
        {
            get { return (HouseExtType & 4096) == 4096; }
        }

        public bool IsHaveVr
        {
            get { return (HouseExtType & 8192) == 8192; }
        }

        /// <summary>厂房、仓库、土地、车位</summary>
        public bool IsOtherHouse
        {
            get { return SubType >= HouseDataSubType.Factory && SubType <= HouseDataSubType.Parking; }
        }

        public string SubTypeName
        {
            get
            {
                int i = (int)SubType;
                return i >= 0 && i < SubTypeNames.Length ? SubTypeNames[i] : string.Empty;
            }
        }

        public bool ImageIsCheck
        {
            get { return string.IsNullOrEmpty(ImageCheckPath) || !File.Exists(ImageCheckPath); }
        }

        public bool VideoIsCheck
        {
            get { return !string.IsNullOrEmpty(VideoTextPath) && File.Exists(VideoTextPath) && File.ReadAllText(VideoTextPath).Trim() == "1"; }
        }

        /// <summary>室内图、户型图、小区图</summary>
        public List<HouseImage> AllImages
        {
            get
            {
                List<HouseImage> list = new List<HouseImage>();
                AddRange(list, Images);
                AddRange(list, HouseTypeImages);
                AddRange(list, AreaImages);
                return list;
            }
        }

        /// <summary>全部图片中有图片地址的（需要下载或上传的）</summary>
        public List<HouseImage> AllImagesWithoutDefault
        {
            get
            {
                List<HouseImage> list = AllImages;
                list.RemoveAll(delegate(HouseImage img) { return img == null || string.IsNullOrEmpty(img.Image); });
                return list;
            }
        }

        public bool IsMorePic
        {
            get { return isMorePic || AllImages.Count > 3; }
        }

        public float TotalPrice
        {
            get { return Price; }
        }

        /// <summary>出售单价（元/平米）</summary>
        public float AveragePrice
        {
            get { return BuildArea > 0 ? Price * 10000f / BuildArea : 0f; }
        }

        /// <summary>装修，归为编辑界面的选项：毛坯、普通装修、中装、精装修、豪华装修</summary>
        public string ShortFitmentType
        {
            get
            {
                string f = FitmentType;
                if (string.IsNullOrEmpty(f)) return string.Empty;
                if (f.Contains("毛坯")) return "毛坯";
                if (f.Contains("豪")) return "豪华装修";
                if (f.Contains("精")) return "精装修";
                if (f.Contains("中")) return "中装";
                if (f.Contains("简") || f.Contains("普通")) return "普通装修";
                return f;
            }
        }

        /// <summary>装修的一个字：毛、简、中、精、豪（发布时对照各站点的选项）；没有装修时为空</summary>
        public string ShortGanjiFitmentType
        {
            get
            {
                string f = ShortFitmentType;
                if (f.Length == 0) return f;
                return f == "普通装修" ? "简" : f.Substring(0, 1);
            }
        }

        /// <summary>房源描述的纯文本</summary>
        public string ContentText
        {
            get { return HouseHelper.Instance.GetInnerText(Content ?? string.Empty); }
        }

        /// <summary>产权年限（编辑界面的选择，记在 HouseExtType 中）："70"、"50" 或 "40"</summary>
        public string PrivilegeYear
        {
            get
            {
                if ((HouseExtType & 4) == 4) return "50";
                if ((HouseExtType & 16) == 16) return "40";
                return "70";
            }
        }

        /// <summary>朝向中的方位字，如 "朝南" 为 "南"、"南北通透" 为 "南北"</summary>
        public string ShortHouseOri
        {
            get
            {
                if (string.IsNullOrEmpty(HouseOri)) return string.Empty;
                string s = string.Empty;
                foreach (char c in HouseOri)
                {
                    if ("东南西北".IndexOf(c) > -1 && s.IndexOf(c) < 0) s += c;
                }
                return s;
            }
        }
        #endregion

        #region 采集（站点采集类重写）
        /// <summary>从内嵌浏览器取房源。默认按出售/出租交给 GetSellData/GetRentData。</summary>
        public virtual void GetData(IDddWebBrowser browser)
        {
            WebBrowser web = browser == null ? null : browser.Kernel as WebBrowser;
            if (web == null)
            {
                return;
            }
            if (DataType == HouseDataType.Rent)
            {
                GetRentData(web);
            }
            else
            {
                GetSellData(web);
            }
        }

        public virtual void GetSellData(WebBrowser browser)
        {
        }

        public virtual void GetRentData(WebBrowser browser)
        {
        }

        public virtual void GetDataByUrl(string url)
        {
        }

        /// <summary>截取图片时的偏移（去水印用），默认不偏移。</summary>
        public virtual void GetCapturePostion(Image img, ref int dx, ref int dy)
        {
        }

        /// <summary>
        /// 取电话：页面上的号码是图片，记下图片地址作为房东电话，编辑房源时显示给用户。
        /// cdsFile 是号码识别字库；识别库不在本程序中，号码由用户对照图片填写。
        /// </summary>
        public void GetPhone(string cdsFile, HousePostData postHelper, string src, int index)
        {
            if (string.IsNullOrEmpty(src))
            {
                return;
            }
            CustomerData.CustomerTelImgUrl = src;
            if (string.IsNullOrEmpty(TempCustomerTel))
            {
                TempCustomerTel = src;
            }
        }

        /// <summary>采集后补全：房东姓名、电话没有另存时取采集到的。</summary>
        public void GetDataOther()
        {
            if (CustomerData == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(TempCustomerName))
            {
                TempCustomerName = CustomerData.Customer;
            }
            if (string.IsNullOrEmpty(TempCustomerTel))
            {
                TempCustomerTel = string.IsNullOrEmpty(CustomerData.CustomerTel) ? CustomerData.CustomerTelImgUrl : CustomerData.CustomerTel;
            }
        }

        /// <summary>按图片类型放入室内图、户型图或小区图。</summary>
        public void AddPictureByHouseImage(HouseImage img)
        {
            if (img == null)
            {
                return;
            }
            switch (img.ImageType)
            {
                case HouseImageEnum.HouseType:
                    HouseTypeImages.Add(img);
                    break;
                case HouseImageEnum.AreaShow:
                    AreaImages.Add(img);
                    break;
                default:
                    Images.Add(img);
                    break;
            }
        }

        /// <summary>解析楼层文字，如 "6/6层"、"3/18"、"第3层(共18层)"、"共18层"。</summary>
        public void ParseFloor(string text, ref int proFloor, ref int floorNum)
        {
            HouseFloor floor = HouseFloor.Create1(text);
            if (floor.ProFloor != 0)
            {
                proFloor = floor.ProFloor;
            }
            if (floor.FloorNum != 0)
            {
                floorNum = floor.FloorNum;
            }
        }

        /// <summary>取文字中的价格数字，如 "1500元/月" 为 1500。</summary>
        public float GetPrice(string text)
        {
            return FirstNumber(text);
        }

        /// <summary>取文字中的面积数字，如 "98.5平米" 为 98.5。</summary>
        public float GetAreaSize(string text)
        {
            return FirstNumber(text);
        }

        /// <summary>"名称：内容" 中的内容；没有冒号时为整段文字。</summary>
        public static string GetInfo(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            int i = text.IndexOfAny(new char[] { ':', '：' });
            return (i < 0 ? text : text.Substring(i + 1)).Trim();
        }

        /// <summary>"名称：内容" 中的名称；没有冒号时为整段文字。</summary>
        public static string GetTitle(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            int i = text.IndexOfAny(new char[] { ':', '：' });
            return (i < 0 ? text : text.Substring(0, i)).Trim();
        }
        #endregion

        /// <summary>图片下载完成一张（成功或失败）时计数。</summary>
        public void UpdateImageCount()
        {
            Interlocked.Increment(ref _curImageCount);
        }

        private static float FirstNumber(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0f;
            Match m = Regex.Match(text.Replace(",", string.Empty), @"\d+(\.\d+)?");
            float f = 0f;
            if (m.Success)
            {
                float.TryParse(m.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f);
            }
            return f;
        }

        private static void AddRange(List<HouseImage> list, List<HouseImage> items)
        {
            if (items != null)
            {
                list.AddRange(items);
            }
        }
    }
}
