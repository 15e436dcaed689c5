using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using HouseCommon;
using Partner.Common;

namespace HouseClient
{
    /// <summary>
    /// 房源导出（选中的房源或全部备份）与导入：备份文件（.hbk，gzip 压缩）中每条房源为其 protobuf 数据和全部图片。
    /// 导入的房源作为新房源存入本地库。
    /// </summary>
    public class HouseMainHelper
    {
        private const string Header = "HouseBackup1";
        private const string Filter = "房源备份文件|*.hbk";

        /// <summary>
        /// list 为 null 时备份全部房源（出售和出租），否则导出 list。
        /// </summary>
        public static void ShowExportDialog(List<HouseData> list, Icon icon)
        {
            if (list == null)
            {
                list = HouseDbHelper.GetHouseList(HouseDataType.Sell, null);
                list.AddRange(HouseDbHelper.GetHouseList(HouseDataType.Rent, null));
            }
            if (list.Count == 0)
            {
                MessageBox.Show("没有要导出的房源", "房源管理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Filter;
                dialog.FileName = "房源备份" + DateTime.Now.ToString("yyyyMMdd") + ".hbk";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Export(list, dialog.FileName);
                    MessageBox.Show("已导出 " + list.Count + " 条房源", "房源管理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 选择备份文件导入，完成后调用 refresh 刷新列表。
        /// </summary>
        public static void Import(Icon icon, Form owner, EventHandler refresh)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Filter;
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    int count;
                    try
                    {
                        count = Import(dialog.FileName);
                    }
                    catch (InvalidDataException ex)
                    {
                        MessageBox.Show(owner, ex.Message, "房源管理", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(owner, "已导入 " + count + " 条房源", "房源管理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (refresh != null)
                    {
                        refresh(owner, EventArgs.Empty);
                    }
                }
            }
        }

        public static void Export(List<HouseData> list, string file)
        {
            using (FileStream fs = File.Create(file))
            using (GZipStream zip = new GZipStream(fs, CompressionMode.Compress))
            using (BinaryWriter writer = new BinaryWriter(zip))
            {
                writer.Write(Header);
                writer.Write(list.Count);
                foreach (HouseData data in list)
                {
                    byte[] bytes = ProtoBufSerializer.ToByteArray(data);
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                    List<HouseImage> images = data.AllImages;
                    writer.Write(images.Count);
                    foreach (HouseImage img in images)
                    {
                        byte[] imgBytes = !string.IsNullOrEmpty(img.LocalImage) && File.Exists(img.LocalImage) ? File.ReadAllBytes(img.LocalImage) : new byte[0];
                        writer.Write(imgBytes.Length);
                        writer.Write(imgBytes);
                    }
                }
            }
        }

        /// <summary>
        /// 导入备份文件中的房源，返回导入的条数。
        /// </summary>
        public static int Import(string file)
        {
            string temp = Path.Combine(Path.Combine(CityManager.CurrentPath, "temp"), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            int count = 0;
            try
            {
                using (FileStream fs = File.OpenRead(file))
                using (GZipStream zip = new GZipStream(fs, CompressionMode.Decompress))
                using (BinaryReader reader = new BinaryReader(zip))
                {
                    if (reader.ReadString() != Header)
                    {
                        throw new InvalidDataException("不是房源备份文件");
                    }
                    int n = reader.ReadInt32();
                    for (int i = 0; i < n; i++)
                    {
                        HouseData data = ProtoBufSerializer.FromByteArray<HouseData>(reader.ReadBytes(reader.ReadInt32()));
                        List<HouseImage> images = data.AllImages;
                        int imageCount = reader.ReadInt32();
                        for (int j = 0; j < imageCount; j++)
                        {
                            byte[] imgBytes = reader.ReadBytes(reader.ReadInt32());
                            if (j < images.Count)
                            {
                                images[j].Id = 0;
                                images[j].LocalImage = null;
                                if (imgBytes.Length > 0)
                                {
                                    images[j].LocalImage = Path.Combine(temp, i + "_" + j + ".jpg");
                                    File.WriteAllBytes(images[j].LocalImage, imgBytes);
                                }
                            }
                        }
                        data.DbId = 0;
                        HouseDbHelper.SaveHouseData(data);
                        count++;
                    }
                }
            }
            catch (IOException)
            {
                // Mono's GZipStream reads a file that is not gzip as "Corrupted data"; a cut file ends early
                throw new InvalidDataException("不是房源备份文件");
            }
            finally
            {
                try
                {
                    Directory.Delete(temp, true);
                }
                catch
                {
                }
            }
            return count;
        }
    }
}
