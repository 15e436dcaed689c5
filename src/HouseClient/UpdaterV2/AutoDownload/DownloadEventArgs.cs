/*
 * Carries download progress to ProgressChanged subscribers, either as byte counts with a
 * percentage computed from them or as a state text with an optional percentage. The two size
 * properties have setters, but changing them later does not recompute PercentDone.
 */
using System;

namespace HouseClient.UpdaterV2.AutoDownload
{
	/// <summary>
	/// Event arguments for a FileDownloader.ProgressChanged event.
	/// </summary>
	public class DownloadEventArgs: EventArgs 
	{
        private int percentDone;
        private string downloadState;
        private long totalFileSize;
        private long currentFileSize;

		public DownloadEventArgs(long totalFileSize,long currentFileSize)
		{
			this.totalFileSize = totalFileSize;
			this.currentFileSize = currentFileSize;
			// The percentage is truncated, not rounded. For example, 512 of 2048 bytes gives 25,
			// and 2047 of 2048 gives 99 until the last block arrives.
			this.percentDone = (int)(((double)currentFileSize)/(totalFileSize)*100);
			// Clamped so that a current count past the total still reports 100.
			if (this.percentDone > 100) percentDone = 100;
		}

        /// <summary>
        /// With the state-only constructor, PercentDone and both sizes stay 0.
        /// </summary>
        public DownloadEventArgs(string state)
        {
            downloadState = state;
        }

		public DownloadEventArgs(int percentDone, string state)
		{
			this.percentDone = percentDone;
			this.downloadState = state;
		}

        /// <summary>
        /// 文件大小
        /// </summary>
        public long TotalFileSize
        {
            get { return totalFileSize; }
            set { totalFileSize = value; }
        }

        /// <summary>
        /// 当前已下载文件大小
        /// </summary>
        public long CurrentFileSize
        {
            get { return currentFileSize; }
            set { currentFileSize = value; }
        }

		/// <summary>
		/// Download progress percentage.
		/// </summary>
		public int PercentDone 
		{
			get 
			{
				return percentDone;
			}
		}
		
		/// <summary>
		/// Current state of download ("connecting", "completed", "getting file info", etc)
		/// </summary>
		public string DownloadState 
		{
			get 
			{
				return downloadState;
			}
		}
	}
}
