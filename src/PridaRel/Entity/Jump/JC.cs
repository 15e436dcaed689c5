namespace PridaRel.Entity.Jump
{
    /// <summary>
    /// 服务器通知的转向信息(详细)
    /// </summary>
    public class JC
    {
    }
}
