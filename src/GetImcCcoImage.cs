/*
 * Downloads firmware images described by piped UcsCcoImage objects into a local folder, checking
 * each one against its MD5 checksum. ProcessRecord only creates the target folder when needed and
 * queues each piped image. EndProcessing then walks the queue. It skips files already present with
 * a matching hash, deletes files whose hash differs, and starts one asynchronous WebClient
 * download for each image that remains. Completion handlers recheck the hash, report errors and
 * signal the shared task, while WaitTasks blocks until one completion per image has been
 * signalled. A stop request cancels downloads still in flight through StopProcessingCallbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Net;


using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>Implements Cmdlet Get-ImcCcoImage.</summary>
    /// 
    [Cmdlet("Get", "ImcCcoImage")]
    public class GetImcCcoImage : UcsRBaseCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcCcoImage";

        #region Constants and Datamembers
        public const string PARAM_CCO_IMAGE = "CcoImage";
        public const string PARAM_PATH = "Path";

        /// <summary>
        /// Filled once per pipeline record in ProcessRecord and read only in EndProcessing, so no
        /// download starts until all pipeline input has arrived.
        /// </summary>
        private List<UcsCcoImage> ccoImageList = new List<UcsCcoImage>();

        private UcsCcoImage ccoImage;
        private string path;

        #endregion Constants and Datamembers

        protected override void ProcessRecord()
        {
            // Runs for every record, so the folder check repeats for each image. An empty Path
            // skips creation, and Path.Combine then yields a path relative to the current
            // directory.
            if (!path.Equals(string.Empty) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            ccoImageList.Add(ccoImage);
        }

        protected override void EndProcessing()
        {
            int downloadCount = 0;
            // One task is shared by every image. Each route through the loop body (skipped,
            // failed, mismatched or downloaded) ends in exactly one WriteUcsComplete, which is
            // what WaitTasks counts.
            UcsRTask task = new UcsRTask(0, "Get-UcsCcoImage", CommRecords, null, false);

            foreach (UcsCcoImage curCcoImage in ccoImageList)
            {
                // Copied into a variable declared inside the loop so the progress and completion
                // delegates of each iteration capture their own image.
                UcsCcoImage image = curCcoImage;

                // Only the last segment of the URL is kept, so a url ending in /dir/fw.iso with
                // Path C:\img gives C:\img\fw.iso. Two images whose URLs share a file name map to
                // the same local file.
                string localFile = System.IO.Path.Combine(path, System.IO.Path.GetFileName(image.url));

                WriteVerbose("Processing Image " + image.imageName);

                if (File.Exists(localFile))
                {
                    string md5chksum;
                    Stream fs = new FileStream(localFile, FileMode.Open, FileAccess.Read);
                    try
                    {                        
                        // Produces two lowercase hex digits per byte, 32 characters for MD5. The
                        // comparison below ignores case, so an uppercase reference checksum still
                        // matches.
                        md5chksum = string.Join("", Array.ConvertAll(new MD5CryptoServiceProvider().ComputeHash(fs), b => b.ToString("x2")));
                        fs.Close();
                        if (StringComparer.OrdinalIgnoreCase.Compare(md5chksum, image.ChecksumMd5) == 0)
                        {
                            WriteUcsVerbose(task, string.Format("{0} exists locally and md5 checksum matches. Skipping download.", image.imageName));
                            // A skipped image still adds to downloadCount because WaitTasks
                            // expects one completion for every image, and WriteUcsComplete
                            // supplies it here.
                            downloadCount++;
                            WriteUcsComplete(task);
                            continue;                                                     
                        }
                        else 
                        {
                            WriteUcsVerbose(task, string.Format("{0} exists locally and md5 checksum does not match. Deleting file.", image.imageName));
                            // After deletion control falls out of the if and the image is
                            // downloaded again.
                            File.Delete(localFile);
                        }
                    }
                    finally
                    {
                        if (fs != null)
                        {
                            ((IDisposable)fs).Dispose();
                        }
                    }                    
                }

                // The image's credential is offered with the Basic scheme for this exact URL only.
                CredentialCache aCache = new CredentialCache();
                aCache.Add(new Uri(image.url), "Basic", image.networkCredential);

                WebClient wc = new WebClient();
                wc.Credentials = aCache;
                if (image.proxy != null)
                {
                    wc.Proxy = image.proxy;
                }

                // Takes the value before incrementing, so activity ids are 0, 1, 2… in queue
                // order. Skipped images also consume a number, so every image gets a distinct
                // progress id, and the count WaitTasks waits for grows by one.
                int activityId = downloadCount++;
                // Registered just before the download starts and removed in the completion
                // handler, so a stop request only cancels clients that are still running, and also
                // completes the task on their behalf.
                InterruptCallbacks stopWcCallback = delegate
                {
                    wc.CancelAsync();
                    WriteUcsComplete(task);
                };               

                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(
                    delegate(object sender, DownloadProgressChangedEventArgs e)
                    {
                        // Using activityId as the ProgressRecord id keeps each file on its own
                        // progress bar when several downloads run at once.
                        ProgressRecord pr = new ProgressRecord(activityId, System.IO.Path.GetFileName(image.url), 
                            string.Format("Downloaded {0} of {1} bytes. {2} % complete...",
                            e.BytesReceived,
                            e.TotalBytesToReceive,
                            e.ProgressPercentage));
                        WriteUcsProgress(task, pr);
                    });
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(
                    delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
                    {
                        // Unregistered first so a stop arriving after this download finished does
                        // not cancel it or complete the task a second time.
                        StopProcessingCallbacks -= stopWcCallback;
                        ProgressRecord pr = new ProgressRecord(activityId, System.IO.Path.GetFileName(image.url), string.Format("Download complete."));
                        pr.RecordType = ProgressRecordType.Completed;
                        WriteUcsProgress(task, pr);
                        // On error the inner exception's message is preferred when present. The
                        // partial file is deleted and the task completed, and the return skips the
                        // checksum check.
                        if (e.Error != null)
                        {
                            WriteUcsErrorString(task, null, string.Format("{0} Deleting file {1}.", 
                                (e.Error.InnerException == null) ? e.Error.Message : e.Error.InnerException.Message.ToString(),
                                localFile));
                            File.Delete(localFile);
                            WriteUcsComplete(task);
                            return;
                        }

                        // The downloaded file is hashed the same way as the pre-check. On a
                        // mismatch it is deleted and an error written, but the task is still
                        // completed below.
                        using (Stream localstream = new FileStream(localFile, FileMode.Open, FileAccess.Read))
                        {
                            string localmd5chksum = string.Join("", Array.ConvertAll(new MD5CryptoServiceProvider().ComputeHash(localstream), b => b.ToString("x2")));
                            localstream.Close();

                            if (StringComparer.OrdinalIgnoreCase.Compare(localmd5chksum, image.ChecksumMd5) != 0)
                            {
                                WriteUcsErrorString(task, null, string.Format(
                                    "Computed checksum {0} does not match reference checksum {1}. Deleting file {2}.",
                                    localmd5chksum, image.ChecksumMd5, localFile));
                                File.Delete(localFile);
                            }
                        }
                        WriteUcsComplete(task);
                    });

                WriteVerbose("Downloading " + image.url);
                StopProcessingCallbacks += stopWcCallback;
                wc.DownloadFileAsync(new Uri(image.url), localFile);
            }

            // For example, three images with one already present and two downloaded give
            // downloadCount 3, matched by one WriteUcsComplete from the skip and one from each
            // completion handler.
            WaitTasks((uint)downloadCount);
        }

        #region Parameters
        /// <summary>
        /// ValueFromPipeline makes ProcessRecord run once per piped image, which is how
        /// ccoImageList gets more than one entry.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        public UcsCcoImage CcoImage
        {
            get { return ccoImage; }
            set { ccoImage = value; }
        }

        /// <summary>
        /// Target folder for all images. ProcessRecord creates it if it does not exist.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        #endregion  Parameters
    }    
}
