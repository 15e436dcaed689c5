// Stands for FFMpegConverter of NReco.VideoConverter, which runs the ffmpeg tool it ships with:
// this one runs the system's ffmpeg (Debian's package), or the ffmpeg in FFMpegToolPath when that
// folder holds one. Paths are relative to the current directory, as with the original.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace NReco.VideoConverter
{
    public class FFMpegConverter
    {
        /// <summary>
        /// Folder of the ffmpeg tool; empty or without an ffmpeg file: the one on the PATH.
        /// </summary>
        public string FFMpegToolPath { get; set; }

        private string ToolFile
        {
            get
            {
                if (!string.IsNullOrEmpty(FFMpegToolPath))
                {
                    string path = Path.Combine(FFMpegToolPath, "ffmpeg");
                    if (File.Exists(path))
                    {
                        return path;
                    }
                }
                return "ffmpeg";
            }
        }

        /// <summary>
        /// Converts the inputs into outputFile; outputFormat (ffmpeg -f) may be null.
        /// </summary>
        public void ConvertMedia(FFMpegInput[] inputs, string outputFile, string outputFormat, ConvertSettings settings)
        {
            StringBuilder args = new StringBuilder();
            if (settings != null && !string.IsNullOrEmpty(settings.CustomInputArgs))
            {
                args.Append(settings.CustomInputArgs).Append(' ');
            }
            foreach (FFMpegInput input in inputs)
            {
                if (!string.IsNullOrEmpty(input.CustomInputArgs))
                {
                    args.Append(input.CustomInputArgs).Append(' ');
                }
                args.Append("-i \"").Append(input.Input).Append("\" ");
            }
            if (settings != null && !string.IsNullOrEmpty(settings.CustomOutputArgs))
            {
                args.Append(settings.CustomOutputArgs).Append(' ');
            }
            if (!string.IsNullOrEmpty(outputFormat))
            {
                args.Append("-f ").Append(outputFormat).Append(' ');
            }
            args.Append("-y \"").Append(outputFile).Append('"');
            Invoke(args.ToString());
        }

        /// <summary>
        /// Writes the first frame of the video as a JPEG image into output.
        /// </summary>
        public void GetVideoThumbnail(string inputFile, Stream output)
        {
            long start = output.CanSeek ? output.Position : 0;
            Run("-i \"" + inputFile + "\" -vframes 1 -f image2pipe -vcodec mjpeg -", output);
            if (output.CanSeek)
            {
                output.Position = start;
            }
        }

        /// <summary>
        /// Runs ffmpeg with the given arguments; FFMpegException when it fails.
        /// </summary>
        public void Invoke(string ffmpegArgs)
        {
            Run(ffmpegArgs, null);
        }

        private void Run(string ffmpegArgs, Stream output)
        {
            ProcessStartInfo info = new ProcessStartInfo(ToolFile, "-nostdin -loglevel error " + ffmpegArgs);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardError = true;
            info.RedirectStandardOutput = output != null;
            info.WorkingDirectory = Environment.CurrentDirectory;
            using (Process p = Process.Start(info))
            {
                string error = null;
                Thread errThread = new Thread(() => { error = p.StandardError.ReadToEnd(); });
                errThread.Start();
                if (output != null)
                {
                    p.StandardOutput.BaseStream.CopyTo(output);
                }
                p.WaitForExit();
                errThread.Join();
                if (p.ExitCode != 0)
                {
                    throw new FFMpegException(p.ExitCode, error);
                }
            }
        }
    }
}
