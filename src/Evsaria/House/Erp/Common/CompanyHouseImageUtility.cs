/*
 * Maps a company's house images, each named by an MD5 string, to a local cache folder under the
 * company directory and to an object key built with CombineUrl1 from company id, house id and MD5
 * in one storage bucket. Downloads check the local file first, then fetch the bucket URL through
 * the shared HousePostData and write the bytes. Uploads read the local file, report its length and
 * store it under the same key. GetFileSize lets callers compare a remote object's length with a
 * known size.
 */
using HouseClient;
using System;
using System.IO;
using System.Text;

namespace Evsaria.House.Erp.Common
{
    public class CompanyHouseImageUtility
    {
        /// <summary>
        /// Used both for the upload bucket and inside the download URL, so changing it moves both.
        /// </summary>
        public static string BucketName = "fktongerp";

        static HousePostData _postHelper = null;
        static CompanyHouseImageUtility()
        {
            _postHelper = new HousePostData(Encoding.UTF8, new HouseClient.HttpClient());
            _postHelper.IsSleep = false;
        }
        /// <summary>
        /// Gives &lt;company path&gt;/&lt;houseId&gt;/image and creates it on first use, so callers
        /// can write into it directly; house 42 gives ...\42\image.
        /// </summary>
        public static string GetHouseImageClientPath(int companyId, int houseId)
        {
            string dir = Path.Combine(CompanyClientGlobal.GetCompanyPath(companyId), houseId.ToString());
            dir = Path.Combine(dir, "image");
            if (Directory.Exists(dir) == false)
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>
        /// The MD5 string, here named crc, is the whole file name with no extension.
        /// </summary>
        public static string GetHouseImageClientFullName(int companyId, int houseId, string crc)
        {
            var dir = GetHouseImageClientPath(companyId, houseId);

            string imageFullName = Path.Combine(dir, crc);
            return imageFullName;
        }
        public static void DownloadHouseImageFromOss(CompanyHouseData data,HouseClient.HouseImage houseImage)
        {
            var imageFullName = GetHouseImageClientFullName(data.CompanyId, data.HouseData.DbId, houseImage.Md5);
        }
            /// <summary>
            /// An existing local file ends the call with no request. Otherwise the image is fetched
            /// by GET, and a null result throws instead of writing a file.
            /// </summary>
            public static void DownloadHouseImageFromOss(int companyId,int houseId,string imageMd5)
        {
            var  imageFullName = GetHouseImageClientFullName(companyId, houseId, imageMd5);
            if(File.Exists(imageFullName))
            {
                return;
            }
            var imageUrl = GetHouseImageOssUrl(companyId, houseId, imageMd5);
            byte[] imageValue = null;
            string streamCharset = string.Empty;
            _postHelper.UploadData(new Uri(imageUrl), null, null, null, HttpMethod.Get,
                ref imageValue, ref streamCharset, 3);

            if (imageValue == null)
            {
                throw new Exception("下载图片失败");
            }
            if (imageValue != null)
            {
                File.WriteAllBytes(imageFullName, imageValue);
            }
        }
        public static string GetHouseImageOssPath(int companyId, int houseId)
        {
            var path = HouseClient.WebInfoExtracter.FFHelper.CombineUrl1(companyId.ToString(), houseId.ToString());
            return path;
        }
        public static string GetHouseImageOssKey(int companyId, int houseId, string imageMd5)
        {
            var path = GetHouseImageOssPath(companyId, houseId);
            var url = HouseClient.WebInfoExtracter.FFHelper.CombineUrl1(path, imageMd5);
            return url;
        }

        public static string GetHouseImageOssUrl(int companyId, int houseId, string imageMd5)
        {
            var key = GetHouseImageOssKey(companyId, houseId, imageMd5);
            var url = HouseClient.WebInfoExtracter.FFHelper.CombineUrl1("http://" + BucketName + ".oss-cn-beijing.aliyuncs.com/", key);
            return url;
        }
        /// <summary>
        /// Builds the same key as GetHouseImageOssKey and sends the whole file as one array;
        /// imgSize can later be checked with IsResourceExists.
        /// </summary>
        public static void UploadToOss(int companyId,int houseId,string imageMd5,string imageFullName,out long imgSize)
        {
            var key = GetHouseImageOssPath(companyId, houseId);
            key = HouseClient.WebInfoExtracter.FFHelper.CombineUrl1(key, imageMd5);
            var imageValue = File.ReadAllBytes(imageFullName);
            imgSize = imageValue.Length;
            HouseClient.OssHelper.Update(BucketName, key, imageValue);
        }
        /// <summary>
        /// GetFileSize returns -1 when no length is known, so that case never matches a
        /// non-negative size.
        /// </summary>
        public static bool IsResourceExists(string url,long size)
        {
            var u = GetFileSize(url);
            return u == size;
        }

        /// <summary>
        /// On WebException the error response is read only if its status is OK; any other exception
        /// leaves the result at -1.
        /// </summary>
        public static long GetFileSize(string url)
        {
            long l = -1;
            try
            {
                try
                {
                    using (System.Net.WebResponse response = System.Net.WebRequest.Create(url).GetResponse())
                    {
                        l = response.ContentLength;
                    }
                }
                catch (System.Net.WebException e)
                {

                    using (var response = e.Response as System.Net.HttpWebResponse)
                    {
                        if ((response as System.Net.HttpWebResponse).StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            l = response.ContentLength;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return l;
        }
    }
}
