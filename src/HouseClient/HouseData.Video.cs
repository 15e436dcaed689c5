using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using HouseClientHelper;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 上传用的视频：由房源图片（加水印、配乐）或 VR 全景图做成的幻灯片视频（ffmpeg）。
    /// 视频放在房源图片目录中，做好后记入 VideoPath、VideoUploadPath 和 VideoGuid。
    /// </summary>
    public partial class HouseData
    {
        /// <summary>每张图片停留的秒数</summary>
        private const int SlideSeconds = 3;

        /// <summary>
        /// 用室内图和小区图（不含户型图）加水印做幻灯片视频。配乐：myMusicFile（用户自选的音乐）存在时用它，
        /// 否则用 mp3File，没有时先从 mi.Url 下载；都没有时无声。完成后 callback(视频文件，失败为空串)。
        /// </summary>
        public void GetUploadWaterMp3Images(string mp3File, string myMusicFile, MusicItem mi, System.Action<string> callback)
        {
            string result = string.Empty;
            try
            {
                List<Image> frames = new List<Image>();
                List<HouseImage> images = new List<HouseImage>();
                if (Images != null) images.AddRange(Images);
                if (AreaImages != null) images.AddRange(AreaImages);
                foreach (HouseImage img in images)
                {
                    Image image = string.IsNullOrEmpty(img.LocalImage) ? null : ImageDeal.GetImageFromFile(img.LocalImage);
                    if (image != null)
                    {
                        frames.Add(WaterSetting.Instance.DrawImage(image));
                    }
                }
                string music = null;
                if (!string.IsNullOrEmpty(myMusicFile) && File.Exists(myMusicFile))
                {
                    music = myMusicFile;
                }
                else if (!string.IsNullOrEmpty(mp3File))
                {
                    if (!File.Exists(mp3File) && mi != null && !string.IsNullOrEmpty(mi.Url))
                    {
                        byte[] data = new HttpClient().DownloadData(mi.Url);
                        if (data != null && data.Length > 10000)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(mp3File));
                            File.WriteAllBytes(mp3File, data);
                        }
                    }
                    if (File.Exists(mp3File))
                    {
                        music = mp3File;
                    }
                }
                result = MakeSlideVideo(frames, music, "house.mp4");
            }
            catch (Exception ex)
            {
                LogManager.Error("HouseData.GetUploadWaterMp3Images", ex);
            }
            callback(result);
        }

        /// <summary>
        /// 用 VR 全景（每个全景的前、右、后、左四面）做环视的幻灯片视频，并标记房源有 VR。
        /// </summary>
        public void GetUploadVrImages()
        {
            try
            {
                List<Image> frames = new List<Image>();
                foreach (PanoItem pano in VrImages)
                {
                    foreach (string face in new string[] { pano.front, pano.right, pano.back, pano.left })
                    {
                        Image image = LoadFace(face);
                        if (image != null)
                        {
                            frames.Add(image);
                        }
                    }
                }
                if (MakeSlideVideo(frames, null, "vr.mp4").Length > 0)
                {
                    HouseExtType |= 8192;
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("HouseData.GetUploadVrImages", ex);
            }
        }

        private static Image LoadFace(string face)
        {
            if (string.IsNullOrEmpty(face))
            {
                return null;
            }
            if (File.Exists(face))
            {
                return ImageDeal.GetImageFromFile(face);
            }
            byte[] data = new HttpClient().DownloadData(face);
            try
            {
                return data == null ? null : Image.FromStream(new MemoryStream(data));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// 把图片按 1280*720 排成视频 fileName（每张 SlideSeconds 秒），返回视频文件；不足一张或失败时为空串。
        /// </summary>
        private string MakeSlideVideo(List<Image> frames, string music, string fileName)
        {
            if (frames.Count == 0)
            {
                return string.Empty;
            }
            string folder = Path.Combine(DBKey.Default.ImagePath, DbId.ToString());
            string work = Path.Combine(Path.Combine(CityManager.CurrentPath, "temp"), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(work);
            try
            {
                for (int i = 0; i < frames.Count; i++)
                {
                    ImageDeal.SaveQuality(frames[i], Path.Combine(work, string.Format("{0:D3}.jpg", i)), 90);
                }
                string output = Path.Combine(folder, fileName);
                string args = string.Format("-y -framerate 1/{0} -i \"{1}\" ", SlideSeconds, Path.Combine(work, "%03d.jpg"));
                if (!string.IsNullOrEmpty(music))
                {
                    args += string.Format("-i \"{0}\" -shortest ", music);
                }
                args += string.Format("-vf \"scale=1280:720:force_original_aspect_ratio=decrease,pad=1280:720:(ow-iw)/2:(oh-ih)/2\" -r 25 -pix_fmt yuv420p -t {0} \"{1}\"", frames.Count * SlideSeconds, output);
                string ffmpeg = Path.Combine(CityManager.CurrentPath, "ffmpeg.exe");
                ProcessStartInfo psi = new ProcessStartInfo(File.Exists(ffmpeg) ? ffmpeg : "ffmpeg", args);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0 || !File.Exists(output))
                    {
                        return string.Empty;
                    }
                }
                VideoPath = output;
                VideoUploadPath = output;
                VideoGuid = Guid.NewGuid().ToString("N");
                return output;
            }
            finally
            {
                try
                {
                    Directory.Delete(work, true);
                }
                catch
                {
                }
            }
        }
    }
}
