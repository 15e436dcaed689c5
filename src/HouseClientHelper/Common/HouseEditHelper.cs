using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using HouseClient;
using HouseClient.DravoRa;

namespace HouseClientHelper.Common
{
    /// <summary>
    /// 房源录入用的图片旋转，以及把房东作为客户加入客户库。
    /// </summary>
    public class HouseEditHelper
    {
        /// <summary>
        /// 顺时针旋转 angle（90 的倍数）度后的新图。
        /// </summary>
        public static Image Rotate(Bitmap img, int angle)
        {
            Bitmap bmp = new Bitmap(img);
            switch (((angle % 360) + 360) % 360)
            {
                case 90:
                    bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 180:
                    bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 270:
                    bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            return bmp;
        }

        /// <summary>
        /// 在后台把客户资料（字段名 → 值）提交到服务器的客户库，完成后 callback(是否成功, 说明)。
        /// </summary>
        public static void UpdateCustomerInfo(Dictionary<string, string> info, System.Action<bool, string> callback)
        {
            Thread thread = new Thread(delegate()
            {
                bool ok = false;
                string msg;
                try
                {
                    NameValueCollection form = new NameValueCollection();
                    foreach (KeyValuePair<string, string> kv in info)
                    {
                        form[kv.Key] = kv.Value ?? string.Empty;
                    }
                    using (WebClient client = new WebClient())
                    {
                        client.Encoding = Encoding.UTF8;
                        byte[] resp = client.UploadValues(CouldHelper.GetRequestUrl(StringResource.ServerHost + "Handler/CustomerHandler.ashx?o=add"), form);
                        msg = Encoding.UTF8.GetString(resp);
                        ok = msg.Trim() == "1";
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Error("HouseEditHelper.UpdateCustomerInfo", ex);
                    msg = "添加失败：" + ex.Message;
                }
                callback(ok, msg);
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
