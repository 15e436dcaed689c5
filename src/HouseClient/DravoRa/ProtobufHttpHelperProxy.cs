using Partner.Common;

namespace HouseClient.DravoRa
{
    /// <summary>
    /// 向程序的服务器发 protobuf 请求（网址先经 CouldHelper.GetRequestUrl 带上凭据）。
    /// </summary>
    public class ProtobufHttpHelperProxy
    {
        public static TResp Post<TReq, TResp>(string url, TReq req)
        {
            return ProtobufHttpHelper.Post<TReq, TResp>(url, req, 30);
        }
    }
}
