using System;
using System.IO;

namespace HouseClient
{
    /// <summary>
    /// 图片存储(云存储的上传)。本机的替代:存到程序目录下的 oss 文件夹,按 bucket/key 分目录。
    /// </summary>
    public static class OssHelper
    {
        /// <summary>
        /// 存储的根目录
        /// </summary>
        public static string RootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oss");

        public static void Update(string bucketName, string key, byte[] data)
        {
            string fullName = Path.Combine(Path.Combine(RootPath, bucketName), key.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(fullName);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllBytes(fullName, data);
        }
    }
}
