namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        /// <summary>
        /// 做幻灯片视频时用户自选的音乐文件（"选择音乐"选中的文件），有时优先于音乐列表中的音乐。
        /// </summary>
        private string curHdvm
        {
            get { return selMusicFile; }
        }
    }
}
