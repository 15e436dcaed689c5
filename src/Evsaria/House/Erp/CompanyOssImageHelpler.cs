/*
 * Uploads a house's newly added images to OSS and makes sure each saved image also exists as a
 * local file. A new image is uploaded from the local path the handler returns, its OSS URL is
 * checked, and the file is copied to the local list path. Any image still missing locally is then
 * downloaded from OSS.
 */
using Evsaria.House.Erp.Common;
using HouseClient;
using System;
using System.IO;

namespace Evsaria.House.Erp
{
    public class CompanyOssImageHelpler
    {
        public static void Upload(JoinCompanyInfo joinCompanyInfo, CompanyHouseData companyHouseData, GetImageLocalFullNameHandler handler)
        {
            // Nothing is done when the house has no saved images; a null list is treated the same
            // as an empty one.
            if (companyHouseData.HouseData.HouseSaveImages == null || companyHouseData.HouseData.HouseSaveImages.Count == 0)
            {
                return;
            }
            foreach (HouseImage image in companyHouseData.HouseData.HouseSaveImages)
            {
                string listImageFullName = CompanyHouseImageUtility.GetHouseImageClientFullName(joinCompanyInfo.CompanyInfo.CompanyId, companyHouseData.HouseData.DbId, image.Md5);
                // 新图片,发布到OSS
                if (image.IsNewPic)
                {
                    string mapImageLocalFullName = handler.Invoke(image.Md5);
                    long compressedFileLen = 0;
                    CompanyHouseImageUtility.UploadToOss(joinCompanyInfo.CompanyInfo.CompanyId, companyHouseData.HouseData.DbId, image.Md5, mapImageLocalFullName, out compressedFileLen);
                    string mapImageOssUrl = CompanyHouseImageUtility.GetHouseImageOssUrl(joinCompanyInfo.CompanyInfo.CompanyId, companyHouseData.HouseData.DbId, image.Md5);
                    // The check is passed the compressed length reported by UploadToOss. A failed
                    // check throws, which ends the whole loop, so later images in the list are
                    // neither uploaded nor restored.
                    if (!CompanyHouseImageUtility.IsResourceExists(mapImageOssUrl, compressedFileLen))
                    {
                        throw new Exception("图片上传失败，请重新上传.");
                    }
                    // The copy happens only when nothing is at the list path, so an existing local
                    // file is never overwritten.
                    if (!File.Exists(listImageFullName))
                    {
                        File.Copy(mapImageLocalFullName, listImageFullName);
                    }
                }
                // 补丁：从OSS下载丢失的图片
                if (File.Exists(listImageFullName))
                {
                    continue;
                }
                CompanyHouseImageUtility.DownloadHouseImageFromOss(companyHouseData, image);
            }
        }
    }
}
