/*
 * Base for tasks that download a URI asynchronously. Progress is reported on a 0 to 1 scale. The
 * bytes go to _OnDownloadComplete, while start-up, transfer and processing exceptions all go to
 * OnDownloadFailed.
 */
using System;
using System.Net;

using RENNONOR.Core.Network;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public abstract class DownloadFileTask : WorkflowTask
    {
        protected void Download (Uri uri, int timeout = 60000)
        {
            try
            {
                // The timeout is passed straight to TimeoutWebClient, with a default of 60000.
                TimeoutWebClient webClient = new TimeoutWebClient(timeout);

                webClient.DownloadProgressChanged += delegate (object s, DownloadProgressChangedEventArgs e)
                {
                    // A value of 50 percent becomes 0.5.
                    OnProgress (e.ProgressPercentage / 100f);
                };

                webClient.DownloadDataCompleted += delegate (object s, DownloadDataCompletedEventArgs e)
                {
                    TimeoutWebClient c = (TimeoutWebClient)s;

                    if (e.Error == null)
                    {
                        try
                        {
                            // Exceptions thrown while a subclass processes the bytes also become
                            // download failures.
                            _OnDownloadComplete (e.Result);
                        }
                        catch (Exception ex)
                        {
                            OnDownloadFailed (ex);
                        }
                    }
                    else
                        OnDownloadFailed (e.Error);

                    // The client is disposed in this handler after success or failure.
                    c.Dispose ();
                };

                webClient.DownloadDataAsync (uri);
            }
            catch (Exception e)
            {
                // This catch covers only exceptions thrown while the download is being set up and
                // started.
                OnDownloadFailed (e);
            }
        }

        /// <summary>
        /// Hook for decoding the raw body before OnDownloadComplete, which subclasses must
        /// override.
        /// </summary>
        protected virtual void _OnDownloadComplete (byte [] buffer)
        {
            OnDownloadComplete (buffer);
        }

        protected virtual void OnDownloadComplete (byte [] buffer)
        {
            throw new Exception ("Template method.  Override in subclass.");
        }

        protected virtual void OnDownloadFailed (Exception e)
        {
            OnFailed (new Error (GetType ().Name, Error.CODE.IO, e.ToString ()));
        }
    }
}
