/*
 * Wraps an FFmpeg converter to strip logos or audio from downloaded videos, one job at a time.
 * ThreadMain adds a job to a shared queue, and Run takes jobs off it one by one. Each job either
 * drops the audio through EraseVideoLogo or replaces the video with a logo-free copy. There are
 * two ways to make that copy: one mask applied to the whole video (EraseFangRedLogo), or per-frame
 * masks in EraseLingan3200Move, which splits the video into frames, cleans them in batches and
 * joins the segments back together. Every path uses the shared converter ff, and AudioConfig
 * decides whether the output keeps its audio.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using NReco.VideoConverter;
using System.IO;
using WeChatImageHelper;

namespace HouseClient
{
    public class MpegHelper
    {
        /// <summary>
        /// Shared by every conversion below; reading FfMpegPath can change its FFMpegToolPath, so
        /// that getter affects where later calls look for the FFmpeg executable.
        /// </summary>
        public static FFMpegConverter ff = new FFMpegConverter();
        /// <summary>
        /// Pending jobs in arrival order; every Enqueue, Dequeue and Peek happens under SyncRoot.
        /// </summary>
        private static Queue<MpegArgs> List = new Queue<MpegArgs>();
        private static object SyncRoot = new object();

        /// <summary>
        /// Deletes only the top-level files before removing the folder, so Directory.Delete throws
        /// if any subfolder is left.
        /// </summary>
        public static void DeleteFolder(string folder)
        {
            foreach (var f in Directory.GetFiles(folder))
            {
                File.Delete(f);
            }
            Directory.Delete(folder);
        }

        /// <summary>
        /// The -vn output option drops the video stream, so only the audio is written to aacFile.
        /// </summary>
        public static void Mp4ToAac(string mp4File, string aacFile)
        {
            ff.ConvertMedia(new FFMpegInput[] { new FFMpegInput(mp4File) }, aacFile, null, new ConvertSettings { CustomOutputArgs = " -vn " });
        }
        /// <summary>
        /// time is added to the output options as given, so callers pass FFmpeg options such as
        /// "-ss 00:00:05 -t 00:00:07" to take frames from just that span.
        /// </summary>
        public static void Mp4ToPng(string mp4File, string pngFolder, string time = "")
        {
            ff.ConvertMedia(new FFMpegInput[] { new FFMpegInput(mp4File) }, pngFolder, null, new ConvertSettings { CustomOutputArgs = " -v:q 2 " + time });
        }
        /// <summary>
        /// Muxes the audio file with the image input and re-encodes the video as mpeg4 at quality
        /// 2.
        /// </summary>
        public static void AacPngToMp4(string aacFile, string pngFolder, string mp4File)
        {
            ff.ConvertMedia(new FFMpegInput[] { new FFMpegInput(aacFile), new FFMpegInput(pngFolder) }, mp4File, null, new ConvertSettings { CustomOutputArgs = " -vcodec mpeg4 -q:v 2 " });
        }
        public static string FfMpegPath
        {
            get
            {
                // Looks for ffmpeg.exe under ZalvavanPath first and falls back to CurrentPath; the
                // fallback path is returned even if nothing exists there.
                string path = System.IO.Path.Combine(HouseCommon.CityManager.ZalvavanPath, "ffmpeg.exe");
                if (!System.IO.File.Exists(path))
                {
                    path = System.IO.Path.Combine(HouseCommon.CityManager.CurrentPath, "ffmpeg.exe");
                }
                else
                {
                    // Points the shared converter at ZalvavanPath only when the executable was
                    // found there; otherwise ff keeps its previous tool path.
                    ff.FFMpegToolPath = HouseCommon.CityManager.ZalvavanPath;
                }
                return path;
            }
        }
        /// <summary>
        /// Returns a new GUID-named folder path on a drive with at least 600 MB free: the drive
        /// holding tempPath is tried first, then each fixed drive in order. Returns an empty string
        /// when ffmpeg.exe is missing or no drive qualifies.
        /// </summary>
        public static string DiskEnabled(string tempPath)
        {
            string path = FfMpegPath;
            if (System.IO.File.Exists(path))
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                // On Windows this gives a root such as "C:\", which is compared with
                // DriveInfo.Name; if no drive matches, freeSpace stays 0 and the code falls
                // through to the fixed-drive search.
                string cur = System.IO.Path.GetPathRoot(tempPath);
                long freeSpace = 0;
                foreach (DriveInfo d in allDrives)
                {
                    if (d.Name == cur)
                    {
                        freeSpace = d.TotalFreeSpace;
                        break;
                    }
                }
                // Bytes to megabytes; for example 1,048,576,000 bytes / 1024 / 1024 = 1000 MB,
                // which passes the 600 MB check.
                freeSpace = freeSpace / 1024 / 1024;
                if (freeSpace >= 600)
                {
                    return System.IO.Path.Combine(cur, Guid.NewGuid().ToString("N"));
                }
                else
                {
                    foreach (DriveInfo d in allDrives)
                    {
                        if (d.DriveType == DriveType.Fixed)
                        {
                            freeSpace = d.TotalFreeSpace;
                            freeSpace = freeSpace / 1024 / 1024;
                            if (freeSpace >= 600)
                            {
                                tempPath = System.IO.Path.Combine(d.Name, Guid.NewGuid().ToString("N"));
                                return tempPath;
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Guard flag that stops a second Run from starting while one is still processing; it is
        /// read and written outside the lock.
        /// </summary>
        private static bool IsRun = false;
        /// <summary>
        /// Processes one queued job, calls its callback, then calls itself again if another job is
        /// waiting, so one call can empty the whole queue.
        /// </summary>
        private static void Run()
        {
            if (IsRun) return;
            IsRun = true;
            MpegArgs args = null;
            lock (SyncRoot)
            {
                // Dequeue throws on an empty queue, so Run relies on being called only after an
                // Enqueue or after a successful Peek.
                args = List.Dequeue();
            }
            HouseData data = args.Data;
            if (args.IsClearAudioOnly)
            {
                Mp4DisableAudio(data.VideoPath);
            }
            else
            {
                // A GUID-named mp4 under CurrentPath\temp receives the cleaned video.
                string temp = System.IO.Path.Combine(System.IO.Path.Combine(HouseCommon.CityManager.CurrentPath, "temp"), Guid.NewGuid().ToString("N") + ".mp4");
                // URLs containing that domain fragment use the single-mask red-logo erase; all
                // other sources use the frame-by-frame erase.
                if (!string.IsNullOrEmpty(data.CurrentUrl) && data.CurrentUrl.ToLower().Contains(".fang.com"))
                {
                    EraseFangRedLogo(data.VideoPath, temp);
                }
                else
                {
                    EraseLingan3200Move(data.VideoPath, temp);
                }
                // The original file is deleted and data.VideoPath is switched to the cleaned copy
                // before the callback sees data.
                File.Delete(data.VideoPath);
                data.VideoPath = temp;
            }
            // The callback runs synchronously on the thread that called Run, before the next job
            // starts.
            args.callback(data);
            MpegArgs tempArgs = null;
            lock (SyncRoot)
            {
                if (List.Count > 0)
                {
                    tempArgs = List.Peek();
                }
            }
            if (tempArgs != null)
            {
                // IsRun is cleared first so that the recursive Run call passes its guard.
                IsRun = false;
                Run();
            }
            else
            {
                IsRun = false;
            }
        }
        /// <summary>
        /// Queues a job and starts processing at once if nothing is running, so the call can block
        /// until every queued job is done.
        /// </summary>
        public static void ThreadMain(HouseData data, string videoPath, string tempPath, bool isClearAudioOnly, Action<HouseData> callbackHandler)
        {
            MpegArgs args = new MpegArgs
            {
                Data = data,
                callback = callbackHandler,
                TempPath = tempPath,
                VideoPath = videoPath,
                IsClearAudioOnly = isClearAudioOnly
            };
            lock (SyncRoot)
            {
                List.Enqueue(args);
            }
            if (!IsRun)
            {
                Run();
            }
        }
        /// <summary>
        /// Builds a removelogo mask the size of the video's thumbnail, saves it as a temporary bmp,
        /// and re-encodes the video through FFmpeg's removelogo filter. Non-black mask pixels mark
        /// the area to repair.
        /// </summary>
        private static void EraseVideoLogo(string videoPath, string videoNewPath, FunctionSizeToBitmap func, bool mustClearAudio = false)
        {
            System.IO.MemoryStream stream_org = new MemoryStream();
            ff.GetVideoThumbnail(videoPath, stream_org);
            System.Drawing.Bitmap thumbnail_or = new System.Drawing.Bitmap(stream_org);


            Bitmap logoBmp = null;
            // Without a mask function the mask is all black, so removelogo changes only the few
            // random pixels marked below; Mp4DisableAudio uses this path together with
            // mustClearAudio.
            if (func == null)
            {
                logoBmp = new Bitmap(thumbnail_or.Width, thumbnail_or.Height);
                Bitmap0 bmp0 = null;
                bmp0 = new Bitmap0(logoBmp);
                for (int i = logoBmp.Width - 1; i > -1; i--)
                {
                    for (int j = logoBmp.Height - 1; j > -1; j--)
                    {
                        bmp0[i, j] = System.Drawing.Color.Black;
                    }
                }
                logoBmp = (System.Drawing.Bitmap)bmp0;
            }
            else
                logoBmp = func(thumbnail_or.Width, thumbnail_or.Height);


            string strTEmpPng = Guid.NewGuid().ToString("N") + ".bmp";
            string cs = Environment.CurrentDirectory + "\\temp";
            if (!Directory.Exists(cs))
                Directory.CreateDirectory(cs);
            cs += "\\" + strTEmpPng;
            // Delegate equality holds when func wraps that same static method, so this check
            // applies only to the red-logo erase. If the thumbnail shows no red logo inside the
            // mask, the mask is blanked out.
            if (func == new FunctionSizeToBitmap(EraseLogoHelper.GetBitmapByVFangRed)
                && !JudgeFangLogo(thumbnail_or, logoBmp))
            {
                Bitmap0 bmp0 = new Bitmap0(logoBmp);
                for (int i = logoBmp.Width - 1; i > -1; i--)
                {
                    for (int j = logoBmp.Height - 1; j > -1; j--)
                    {
                        bmp0[i, j] = System.Drawing.Color.Black;
                    }
                }
                logoBmp = (System.Drawing.Bitmap)bmp0;
            }

            Bitmap0 bmp00 = new Bitmap0(logoBmp);
            Random rd = new Random();
            // Three random pixels at least 2 pixels from each edge are always set to red, so the
            // mask is never entirely black. A mask under 4 pixels wide or high makes Random.Next
            // throw.
            for (int i = 0; i < 3; i++)
            {
                bmp00[rd.Next(2, logoBmp.Width - 2), rd.Next(2, logoBmp.Height - 2)] = System.Drawing.Color.Red;
            }
            logoBmp = (System.Drawing.Bitmap)bmp00;



            logoBmp.Save(cs, System.Drawing.Imaging.ImageFormat.Bmp);
            logoBmp.Dispose();
            thumbnail_or.Dispose();
            // The filter names the mask by the relative path temp/<name>; this only matches the
            // file written under the current directory's temp folder if FFmpeg resolves relative
            // paths from that same directory. Audio is dropped when mustClearAudio is set and
            // otherwise follows AudioConfig.
            ff.ConvertMedia(new FFMpegInput[] { new FFMpegInput(videoPath) }, videoNewPath, null, new ConvertSettings { CustomOutputArgs = " -vf \"removelogo=temp/" + strTEmpPng.Replace('\\', '/') + "\" " + (mustClearAudio ? "-an" : AudioConfig) + " " });
            File.Delete(cs);
        }
        private static string AudioPath
        {
            get
            {
                return System.IO.Path.Combine(HouseCommon.CityManager.UserPath, "audio.txt");
            }
        }
        /// <summary>
        /// Defaults to copying the audio stream unchanged; the audio file must contain exactly "0",
        /// with no whitespace, to switch the output to no audio.
        /// </summary>
        public static string AudioConfig
        {
            get
            {
                string audio = "-c:a copy";
                if (System.IO.File.Exists(AudioPath))
                {
                    string msg = System.IO.File.ReadAllText(AudioPath);
                    if (msg == "0")
                    {
                        audio = "-an";
                    }
                }
                return audio;
            }
        }
        /// <summary>
        /// Decides whether the thumbnail shows the red logo: among pixels where the mask's Sum is
        /// positive, it counts those whose red value exceeds green plus blue. It returns true when
        /// more than one fifth are red; for example 21 of 100 gives 105 &gt; 100, true, while 20 of
        /// 100 gives 100 &gt; 100, false.
        /// </summary>
        private static bool JudgeFangLogo(Bitmap thumbnail, Bitmap logoBmp)
        {
            Bitmap0 th = new Bitmap0(thumbnail);
            Bitmap0 logo = new Bitmap0(logoBmp);
            int redDot = 0, allDot = 0;
            for (int i = logoBmp.Height - 1; i > -1; i--)
            {
                for (int j = logoBmp.Width - 1; j > -1; j--)
                {
                    if (logo.Sum(j, i) > 0)
                    {
                        System.Drawing.Color c = th[j, i];
                        if (c.R > c.G + c.B)
                        {
                            redDot++;
                        }
                        allDot++;
                    }
                }
            }
            thumbnail = (System.Drawing.Bitmap)th;
            logoBmp = (System.Drawing.Bitmap)logo;
            if (redDot * 5 > allDot)
            {
                return true;
            }
            return false;
        }
        public static void EraseFangRedLogo(string videoPath, string videoNewPath)
        {
            EraseVideoLogo(videoPath, videoNewPath, new FunctionSizeToBitmap(EraseLogoHelper.GetBitmapByVFangRed));
        }

        /// <summary>
        /// Re-encodes with audio removed into a GUID-named temp file, then overwrites the original
        /// in place.
        /// </summary>
        public static void Mp4DisableAudio(string mp4File)
        {
            string temppath0 = Environment.CurrentDirectory + "\\temp";
            if (!Directory.Exists(temppath0))
                Directory.CreateDirectory(temppath0);
            string cs = temppath0 + "\\" + Guid.NewGuid().ToString("N") + ".mp4";
            EraseVideoLogo(mp4File, cs, null, true);
            File.Copy(cs, mp4File, true);
            File.Delete(cs);
        }

        /// <summary>
        /// Erases a logo that changes from frame to frame. The video is cut into spans of 5 to 9
        /// seconds, every frame of a span is cleaned with its own mask, each span is re-encoded to
        /// mp4, and the spans are concatenated and re-muxed with the original audio.
        /// </summary>
        public static void EraseLingan3200Move(string videoPath, string videoNewPath)
        {
            Guid g = Guid.NewGuid();
            string _24Path = g.ToString("N");
            // The work folder under CurrentPath is named after the first 16 hex characters of a
            // GUID, and later FFmpeg arguments refer to it by that relative name.
            _24Path = _24Path.Substring(0, 16);
            string temppath = Path.Combine(HouseCommon.CityManager.CurrentPath, _24Path);
            if (!Directory.Exists(temppath)) Directory.CreateDirectory(temppath);
            try
            {
                string pngpath = Path.Combine(temppath, "png");
                if (!Directory.Exists(pngpath)) Directory.CreateDirectory(pngpath);
                foreach (var x in Directory.GetFiles(pngpath))
                {
                    File.Delete(x);
                }
                string mp4path = Path.Combine(temppath, "mp4");
                if (!Directory.Exists(mp4path)) Directory.CreateDirectory(mp4path);
                foreach (var x in Directory.GetFiles(mp4path))
                {
                    File.Delete(x);
                }
                string lgopath = Path.Combine(temppath, "lgo");
                if (!Directory.Exists(lgopath)) Directory.CreateDirectory(lgopath);
                foreach (var x in Directory.GetFiles(lgopath))
                {
                    File.Delete(x);
                }
                FFMpegInput[] FFMpegInputs = new FFMpegInput[1];

                ConvertSettings set = new ConvertSettings { CustomOutputArgs = " -vcodec mpeg4 -q:v 2 " };
                int width = -1;
                int height = -1;
                int index = 0;
                DateTime dt = new DateTime(0);
                Random rd = new Random();
                // Each pass extracts one span starting at dt; the loop ends when a pass writes no
                // frames, which means dt has passed the end of the video.
                while (true)
                {
                    string sdt = dt.ToString("HH:mm:ss");
                    // Next(5, 10) gives 5 to 9, so "-t 00:00:0" + len is always a valid duration;
                    // for example spans of 7 and then 5 seconds start at 00:00:00 and 00:00:07.
                    int len = rd.Next(5, 10);
                    Mp4ToPng(videoPath, pngpath + "\\%d.bmp", "-ss " + sdt + " -t 00:00:0" + len);
                    dt = dt.AddSeconds(len);
                    string[] files = Directory.GetFiles(pngpath);
                    if (files.Length == 0)
                    {
                        break;
                    }
                    // Frames are ordered by the numbers parsed from their names rather than as
                    // text, so 10.bmp comes after 9.bmp.
                    Array.Sort(files, new Comparison<string>((p, q) => { return int.Parse(Std.TrySubString(p, "\\", p.LastIndexOf("."))).CompareTo(int.Parse(Std.TrySubString(q, "\\", q.LastIndexOf(".")))); }));
                    // The frame size is read from the first frame extracted and reused for every
                    // later mask.
                    if (width < 0)
                    {
                        var bitmap = new System.Drawing.Bitmap(files[0]);
                        width = bitmap.Width;
                        height = bitmap.Height;
                        bitmap.Dispose();
                    }

                    StringBuilder sbr = new StringBuilder();
                    int len2 = 20;
                    // Frames are cleaned 20 at a time: each FFmpeg call takes up to 20 frame
                    // inputs, and -map j sends input j through its own mask to png/r<n>.bmp.
                    for (int i = 0; i < files.Length; i += len2)
                    {
                        for (int j = 0; j < len2 && i + j < files.Length; j++)
                        {
                            int temp = i + j;
                            // The mask index is index + temp, a zero-based frame number across the
                            // whole video, so the masks continue correctly from one span to the
                            // next. Files are named temp + 1 to match FFmpeg's frame numbers,
                            // which start at 1.
                            Bitmap lgoBmp = EraseLogoHelper.GetBitmapBy3200(width, height, index + temp);
                            temp++;
                            lgoBmp.Save(lgopath + "/" + temp + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                            lgoBmp.Dispose();
                            sbr.Append(" -i ./" + _24Path + "/png/" + temp + ".bmp -vf removelogo=" + _24Path + "/lgo/" + temp + ".bmp -map " + j + " ./" + _24Path + "/png/r" + temp + ".bmp ");
                        }
                        string command = sbr.ToString();
                        sbr.Length = 0;
                        ff.Invoke(command);
                        // Removes the raw frames and masks of this batch, leaving only the cleaned
                        // r-prefixed frames.
                        for (int j = 0; j < len2 && i + j < files.Length; j++)
                        {
                            int temp = i + j + 1;
                            File.Delete(pngpath + "\\" + temp + ".bmp");
                            File.Delete(lgopath + "\\" + temp + ".bmp");
                        }
                    }

                    foreach (var x in Directory.GetFiles(lgopath))
                    {
                        File.Delete(x);
                    }
                    set.CustomOutputArgs = " -vcodec mpeg4 -q:v 2 ";
                    // The cleaned frames are read back at 24 fps and encoded to mp4/<index>.mp4,
                    // where index is the first frame number of the span, so segment names sort in
                    // playback order.
                    FFMpegInputs[0] = new FFMpegInput("./" + _24Path + "/png/r%d.bmp");
                    FFMpegInputs[0].CustomInputArgs = " -r 24 ";
                    ff.ConvertMedia(FFMpegInputs, mp4path + "\\" + index + ".mp4", null, set);

                    foreach (var x in Directory.GetFiles(pngpath))
                    {
                        File.Delete(x);
                    }
                    // Advances the global frame counter by this span's frame count, for example 0
                    // then 168 after a 7-second span of 168 frames.
                    index += files.Length;
                }
                Directory.Delete(pngpath);
                Directory.Delete(lgopath);
                string[] files2 = Directory.GetFiles(mp4path);
                Array.Sort(files2, new Comparison<string>((p, q) => { return int.Parse(Std.TrySubString(p, "\\", p.LastIndexOf("."))).CompareTo(int.Parse(Std.TrySubString(q, "\\", q.LastIndexOf(".")))); }));
                for (int i = 0; i < files2.Length; i++)
                {
                    // Each entry keeps the segment path from the work folder name onward, uses
                    // forward slashes, and is wrapped as a concat-list "file '...'" line.
                    files2[i] = Std.TrySubString(files2[i], files2[i].LastIndexOf("\\" + _24Path + "\\"), files2[i].Length);
                    files2[i] = files2[i].Replace("\\", "/");
                    files2[i] = "file '" + files2[i] + "'";
                }
                string dispath = Path.Combine(temppath, Guid.NewGuid().ToString("N") + ".txt");
                File.WriteAllText(dispath, string.Join("\r\n", files2));
                string mp4temp = Path.Combine(temppath, Guid.NewGuid().ToString("N") + ".mp4");
                // The concat demuxer with -c copy joins the segments without re-encoding them.
                ff.Invoke(" -f concat -i " + dispath + " -c copy " + mp4temp + "  ");
                File.Delete(dispath);
                foreach (var x in Directory.GetFiles(mp4path))
                {
                    File.Delete(x);
                }
                // When audio is disabled the silent joined video is used as it is; otherwise the
                // original audio is extracted and muxed with it, with no extra options.
                if (AudioConfig.Contains("-an"))
                {
                    File.Copy(mp4temp, videoNewPath, true);
                }
                else
                {
                    string accpath = Path.Combine(temppath, Guid.NewGuid().ToString("N") + ".aac");
                    Mp4ToAac(videoPath, accpath);
                    FFMpegInputs = new FFMpegInput[] { new FFMpegInput(accpath), new FFMpegInput(mp4temp) };
                    set.CustomOutputArgs = set.CustomInputArgs = "";
                    ff.ConvertMedia(FFMpegInputs, videoNewPath, null, set);
                    File.Delete(accpath);
                }
                File.Delete(mp4temp);
                Directory.Delete(mp4path);
                Directory.Delete(temppath);
            }
            catch (Exception ex)
            {
                LogManager.Error("lingan err", ex);

                // Walks the work folder breadth-first, adding each subfolder to the list and
                // deleting its files. Folders are then deleted from the end of the list backwards,
                // so children go before their parents, and the exception is rethrown unchanged.
                List<string> dwFiles = new List<string>();
                dwFiles.Add(temppath);
                for (int i = 0; i < dwFiles.Count; i++)
                {
                    string[] dws1 = Directory.GetDirectories(dwFiles[i]);
                    if (dws1.Length > 0)
                        dwFiles.AddRange(dws1);
                    dws1 = Directory.GetFiles(dwFiles[i]);
                    foreach (string dw in dws1)
                        File.Delete(dw);
                }
                for (int i = dwFiles.Count - 1; i >= 0; i--)
                {
                    Directory.Delete(dwFiles[i]);
                }
                throw;
            }
        }
    }

    /// <summary>
    /// One queued job for Run: the data to process and update, a flag choosing audio removal over
    /// logo removal, and the callback that receives the updated data.
    /// </summary>
    public class MpegArgs
    {
        /// <summary>
        /// When true, Run only strips audio from data.VideoPath in place, and the path stays the
        /// same.
        /// </summary>
        public bool IsClearAudioOnly = false;
        public HouseData Data;
        public string VideoPath;
        public string TempPath;
        /// <summary>
        /// Called by Run with the same HouseData instance after its VideoPath may have been
        /// replaced.
        /// </summary>
        public Action<HouseData> callback;
    }
}
