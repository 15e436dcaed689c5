/*
 * Makes sure every saved image of a house is both in object storage and in the local company image
 * cache. For each new picture, the handler maps its MD5 to a local file, which is uploaded,
 * checked remotely by URL and byte length, and copied into the cache. Any image still missing from
 * the cache afterwards is downloaded.
 */
namespace PridaRel.Common
{
    using Evsaria.House.Erp.Common;
    using PridaRel.Entity.House;
    using System.IO;
    using System;
    using HouseClient;
    using PridaRel.Client.Remoting;

    public class CompanyOssImageHelpler
    {
        public static void Upload(JoinCompanyInfo joinCompanyInfo, CompanyHouseData companyHouseData, GetImageLocalFullNameHandler handler)
        {
            // A null or empty image list means there is nothing to do.
            if (companyHouseData.HouseData.HouseSaveImages == null || companyHouseData.HouseData.HouseSaveImages.Count == 0)
            {
                return;
            }

            string companyHouseClientFileName, localFullName;
            long length;
            string imageOssUrl;

            foreach (HouseClient.HouseImage houseSaveImageItem in companyHouseData.HouseData.HouseSaveImages)
            {
                // The cache path is built from the company id, the house DbId and the image MD5,
                // so identical image content for the same house maps to a single file.
                companyHouseClientFileName = CompanyHouseImageUtility.GetHouseImageClientFullName(joinCompanyInfo.CompanyInfo.CompanyId, companyHouseData.HouseData.DbId, houseSaveImageItem.Md5);

                if (houseSaveImageItem.IsNewPic)
                {
                    localFullName = handler(houseSaveImageItem.Md5);
                    length = 0;
                    // The upload fills length, which is then used to check the size of the stored
                    // object.
                    CompanyHouseImageUtility.UploadToOss(joinCompanyInfo.CompanyInfo.CompanyId, companyHouseData.HouseData.DbId, houseSaveImageItem.Md5, localFullName, out length);
                    imageOssUrl = CompanyHouseImageUtility.GetHouseImageOssUrl(joinCompanyInfo.CompanyInfo.CompanyId, companyHouseData.HouseData.DbId, houseSaveImageItem.Md5);
                    if (!CompanyHouseImageUtility.IsResourceExists(imageOssUrl, length))
                    {
                        // A failed check stops the loop with an exception; images handled before
                        // it stay uploaded and cached.
                        throw new Exception("图片上传失败，请重新上传.");
                    }
                    if (!File.Exists(companyHouseClientFileName))
                    {
                        File.Copy(localFullName, companyHouseClientFileName);
                    }
                }

                // An existing cache file, including one copied just above, means no download is
                // needed.
                if (File.Exists(companyHouseClientFileName))
                {
                    continue;
                }

                CompanyHouseImageUtility.DownloadHouseImageFromOss(companyHouseData , houseSaveImageItem);
            }
        }
    }
}
