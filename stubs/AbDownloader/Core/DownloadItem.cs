// Stand-in for the maker's AbDownloader library (not served by any registry): an HTTP download on its own thread.
using System;
using System.IO;
using System.Net;
using System.Threading;
using AbDownloader.Data;

namespace AbDownloader.Core
{
    /// <summary>
    /// Downloads a file over HTTP.
    /// </summary>
    public class DownloadItem : IDownloadItem
    {
        /// <inheritdoc />
        public DownloadItemData DownloadData { get; }

        /// <inheritdoc />
        public DownloadItemState State { get; } = new DownloadItemState();

        /// <inheritdoc />
        public event DownloadItemEventHandler Stopped;

        public DownloadItem(DownloadItemData downloadData)
        {
            DownloadData = downloadData;
        }

        /// <inheritdoc />
        public void DownloadAsync()
        {
            new Thread(Download).Start();
        }

        private void Download()
        {
            try
            {
                Directory.CreateDirectory(DownloadData.FileDirectory);
                using (var response = WebRequest.Create(DownloadData.Uri).GetResponse())
                using (var input = response.GetResponseStream())
                using (var output = new FileStream(DownloadData.FileDestination, DownloadData.Overwrite ? FileMode.Create : FileMode.CreateNew))
                {
                    input.CopyTo(output);
                }

                State.State = DownloadState.Success;
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                State.State = DownloadState.NotFound;
            }
            catch (WebException ex) when (ex.Response == null)
            {
                State.State = DownloadState.Unavailable;
            }
            catch (Exception)
            {
                State.State = DownloadState.Cancelled;
            }

            Stopped?.Invoke(this, EventArgs.Empty);
        }
    }
}
