using System.Text;

namespace HouseClient
{
    /// <summary>
    /// HttpsProxyHelper 取回的原始响应：内容和响应声明的编码（没有声明时为请求时给的编码）。
    /// </summary>
    public struct HttpResStruct
    {
        public byte[] Buffer;
        public Encoding RespEncoding;
    }
}
