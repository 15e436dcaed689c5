namespace HouseClient
{
    /// <summary>
    /// 幻灯片视频的配乐：名称和下载地址（cityconfig.xml 的 music 节）。
    /// </summary>
    public class MusicItem
    {
        public string Title;
        public string Url;

        public override string ToString()
        {
            return Title;
        }
    }
}
