using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// 上传文件的表单字段：提交时以 multipart/form-data 发送 Image 的本地文件（LocalImage）。
    /// </summary>
    public class FileTextField : TextField
    {
        public FileTextField(HtmlElement ele, HouseImage image, string name, string contentType)
            : base(name, image == null ? null : image.LocalImage)
        {
            Ele = ele;
            Image = image;
            ContentType = contentType;
        }

        public HouseImage Image { get; set; }

        /// <summary>文件部分的 Content-Type，如 image/jpeg。</summary>
        public string ContentType { get; set; }
    }
}
