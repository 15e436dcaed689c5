namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 个人房源（任务池）的客户端版本类型：Type1 的客户端参与抓取任务。
    /// </summary>
    public enum ObletixVersionTypeEnum
    {
        Type1 = 1,
    }
}
