/*
 * Streams an HTTP resource into a local file in 1 KB blocks, reporting progress, completion or
 * failure through events rather than return values or exceptions. Download drives the whole run:
 * it opens the source through DownloadData (retrying once) and makes sure the target file exists.
 * It then loops reading blocks, appending each through SaveToFile and raising ProgressChanged.
 * Cancel only sets a flag, which the loop checks around each write, so it takes effect at a block
 * boundary. The canceled flag and the retry counter are instance fields shared by every Download
 * call on the same object.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace HouseClient.UpdaterV2.AutoDownload
{
    /// <summary>
	/// FileDownloader is a class that provides programmers with a simple 
	/// API for downloading files. Internally it uses the HttpWebRequest 
	/// and HttpWebResponse objects (provided in the .net framework) to
	/// talk to web servers.
	/// </summary>
	public class FileDownloader 
	{
        /// <summary>
        /// Size of the read buffer, and so the largest chunk written and reported per loop step.
        /// </summary>
        private const int downloadBlockSize = 1024;
        #region member variables

        private System.Net.IWebProxy proxy = null;
        /// <summary>
        /// Set by Cancel and cleared at the start of each Download; the loop reads it between
        /// blocks.
        /// </summary>
        private bool canceled = false;
        /// <summary>
        /// Counts consecutive "used by another process" failures in SaveToFile; it is reset to 0
        /// after any successful write.
        /// </summary>
        private int tryagain = 0;
        // events used to raise progress and completion notifications
        private event DownloadProgressHandler progressChanged;
		private event EventHandler downloadComplete;
		private event DownloadErrorHandler downloadError;

		#endregion

		#region events
	
		/// <summary>
		/// Informs users of a FileDownloader component of the progress of an asynchronous download.
		/// </summary>
		public event DownloadProgressHandler ProgressChanged 
		{
			add 
			{
				progressChanged += value;
			}
			remove 
			{
				progressChanged -= value;
			}
		}

		/// <summary>
		/// Informs users of a FileDownloader component that an asynchronous file
		/// download operation has successfully completed.
		/// </summary>
		public event EventHandler DownloadComplete 
		{
            add { downloadComplete += value; }
            remove { downloadComplete -= value; }
		}

		/// <summary>
		/// Handles the error when some error happen .
		/// </summary>
		public event DownloadErrorHandler DownloadError 
		{
			add 
			{
				downloadError += value;
			}
			remove 
			{
				downloadError -= value;
			}
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Raises the DownloadComplete event.
		/// </summary>
		public void OnDownloadComplete() 
		{
			// Download calls this only when the stream ended without a cancel; subscribers get an
			// empty EventArgs.
			if (downloadComplete != null)
				downloadComplete(this,new EventArgs());
		}

		/// <summary>
		/// Raises the DownloadError event.
		/// </summary>
		private void OnDownloadError(Exception ex)
		{
			// Every exception from Download ends here. With no subscriber it is dropped, and
			// Download still returns normally.
			if (downloadError != null)
				downloadError(this, ex);
		}

		#endregion

		/// <summary>
		/// Saves downloaded data to the destination file.
		/// </summary>
		/// <param name="buffer">A byte array to save.</param>
		/// <param name="count">The size of the array.</param>
		/// <param name="fileName">The name of the destination file.</param>
		void SaveToFile(byte[] buffer, int count, string fileName) 
		{
            FileStream stream = null;
			try 
			{
                // Append mode is what joins the blocks: each call reopens the file and writes
                // after the existing contents, which are kept rather than replaced.
                stream = File.Open(fileName, FileMode.Append, FileAccess.Write);
				stream.Write(buffer, 0, count);
			    tryagain = 0;
            }
			catch (ArgumentException ex) 
			{
			    throw new ArgumentException(string.Format("Error trying to save file \"{0}\": {1}", fileName, ex.Message), ex);
			}
            catch (IOException ex)
            {
                // Only a sharing conflict is retried, by waiting 5 s and calling again
                // recursively. The 11th consecutive failure (tryagain 11 > 10) rethrows, and any
                // other IO error is rethrown at once.
                if (GlobalHelper.UsedByAnotherProcess(ex.Message))
                {
                    tryagain++;
                    if (tryagain > 10)
                    {
                        throw ex;
                    }
                    UpgradeLog.Info("System.IO.IOException is being used by another process Thread.Sleep(5 * 1000)");
                    //如果被其他进程占用则等待5秒
                    System.Threading.Thread.Sleep(5 * 1000);
                    SaveToFile(buffer, count, fileName);
                }
                else
                {
                    throw ex;
                }
            }
			finally 
			{
                if (stream != null)
                    stream.Close();
			}
		}

		/// <summary>
		/// The arguments go to DownloadEventArgs in (total, current) order, the reverse of this
		/// method's parameters.
		/// </summary>
		void RaiseProgressChanged(long current, long target)
		{
			if (progressChanged != null)
                progressChanged(this, new DownloadEventArgs(target, current));

		}

	
		#region public methods

        public System.Net.IWebProxy Proxy
        {
            get
            {
                return proxy;
            }
            set
            {
                proxy = value;
            }
        }

        public void Cancel()
        {
           
            canceled = true;
        }
		/// <summary>
		/// Downloads a file using the HTTP protocol.
		/// </summary>
		/// <param name="url">The url (http) of the file to download. e.g.: http://hostname.com/directory/file.zip</param>
		/// <param name="destFolder">The path where the downloaded file will be saved.</param>
		public void Download(string url, string destFolder,string destFileName)
		{
            string destFullName = Path.Combine(destFolder, destFileName);
            UpgradeLog.InfoFmt("download file start. url:{0} destFullName:{1}", url, destFullName);
            // Because the flag is cleared here, a Cancel issued before Download starts has no
            // effect.
            canceled = false;
            
            DownloadData data = null;
			try
			{
                // A null result gets one more try after 5 s. A second null becomes an exception,
                // which is reported through DownloadError.
                data = DownloadData.Create(url, destFullName, proxy);
			    if (data == null)
			    {
			        Thread.Sleep(5 * 1000);
			        data = DownloadData.Create(url, destFullName, proxy);
			    }

			    if(data==null)
			    {
                    throw new Exception("DownloadData is null.");
			    }

                // Strips file URI prefixes so the destination can be used with the System.IO calls
                // below.
                destFullName = destFullName.Replace("file:///", "").Replace("file://", "");
                // Creating the empty file up front means a zero-byte source still leaves a file at
                // the destination, even though the loop never writes.
                if (!System.IO.File.Exists(destFullName))
                {
                    var fs = System.IO.File.Create(destFullName);
                    fs.Close();
                }
                int iByteSize;
                bool download_state = false;
				// Counting starts at StartPoint, so reported progress includes the bytes before
				// that point.
				long total = data.StartPoint;
				byte[] downBuffer = new byte[downloadBlockSize];
                while ((iByteSize = data.DownloadStream.Read(downBuffer, 0, downloadBlockSize)) > 0)
                {
                    // Checked before writing so a block read after Cancel is discarded. It is
                    // checked again after writing so the loop stops without waiting for another
                    // read.
                    if (canceled)
                    {
                        download_state = true;
                        data.Close();
                        break;
                    }

                    total += iByteSize;
                    SaveToFile(downBuffer, iByteSize, destFullName); //将数据写入文件
                    if (data.IsProgressKnown)//Use the real progress bar
                        RaiseProgressChanged(total, data.FileSize);

                    if (canceled)
                    {
                        download_state = true;
                        data.Close();
                        break;
                    }
                }

                if (canceled)
                {
                    UpgradeLog.Info("download canceled.");
                }
                UpgradeLog.Info("download file end.");

                // download_state is true only when the loop broke on a cancel; a normal end of
                // stream raises DownloadComplete.
                if (!download_state)
                {
                    OnDownloadComplete();
                }
            }
			catch (System.Exception ex)
			{
				OnDownloadError(ex);
			}
			finally
			{
				// Closes the source on every path, including after an error or after a cancel that
				// already closed it.
				if (data != null)
                    data.Close();
			}

		}	// end 'Download()'

		#endregion
	}
}
