/*
 * Fetches firmware release notes for a connected product from a web service. It reads a release
 * priority marker from the note text and strips such markers before storing the notes.
 * StartExecution skips the fetch when the 'runningFWVersion' and 'latestFWVersion' inputs compare
 * equal with ==, except in STAGING run mode, where the fetch is tried anyway. FWReleasePriority
 * must read the raw text before TrimmedFWReleaseNotesText removes the markers. The results go to
 * the 'releaseNotes' and 'releasePriority' outputs.
 */
using System;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using RENNONOR.Network;
using RENNONOR.Network.Client;
using RENNONOR.Products.DIAGMessages.EventArgs;


namespace RENNONOR.Products.Workflows.Tasks
{
    /// <summary>
    /// 
    /// 'Input' keys:
    ///   product : Product
    ///   
    /// 
    /// 'Output' keys:
    ///   'releaseNotes' : FWReleaseNotes
    /// </summary>
    public class GetFWReleaseNotesTask : WorkflowTask
    {
        public override float ProgressWeight => 2.0f;

        public override int MaxAttempts => 1;


        public GetFWReleaseNotesTask()
        {
        }

        protected override void StartExecution()
        {
            Product product = FirstInputMatchingKey("product");
            FWVersion runningVersion = FirstInputMatchingKey("runningFWVersion");
            FWVersion latestVersion = FirstInputMatchingKey("latestFWVersion");

            // When this shortcut finishes the task, neither 'releaseNotes' nor 'releasePriority'
            // is written, so later consumers may find those outputs absent.
            if (runningVersion == latestVersion && GlobalState.Instance.RunMode != RUN_MODE.STAGING)
            {
                OnFinished();
            }
            else
            {
                if (product != null)
                {
                    if (product.IsConnected)
                    {
                        OnProgress(0.1f);
                        try {
                            var releaseNotes = FetchReleaseNotes(product.ProductIdentifier);

                            // The priority is read before the trim on the next line, because that
                            // trim deletes the "{n}" markers it looks for.
                            var priority = FWReleasePriority(releaseNotes.ReleaseTextNote);
                            releaseNotes.ReleaseTextNote = TrimmedFWReleaseNotesText(releaseNotes.ReleaseTextNote);
                            Logger.D($"[{this}] Release notes: {releaseNotes}");
                            OnProgress(0.9f);
                            Output["releaseNotes"] = releaseNotes;
                            Output["releasePriority"] = priority;

                            OnFinished();
                        }
                        catch (System.Net.Http.HttpRequestException e)
                        {
                            Logger.E($"Exceptrion: {e.GetType().Name}");
                            Error err = new Error(GetType().Name, Error.CODE.NETWORK_FAILURE, "Failed to contact FW release notes server.");
                            OnFailed(err);
                        }
                        catch (AggregateException e)
                        {
                            // Task.Result in FetchReleaseNotes wraps a faulted request's exception
                            // in an AggregateException, so such failures are reported here as
                            // INVALID_VALUE.
                            Logger.E($"Exception: {e.GetType().Name}");
                            Error err = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Failed to locate FW release notes on server.");
                            OnFailed(err);
                        }
                    }
                    else
                    {
                        Error err = new Error(GetType().Name, Error.CODE.UNKNOWN, "Product not connected.");
                        OnFailed(err);
                    }
                }
                else
                {
                    Error err = new Error(GetType().Name, Error.CODE.UNKNOWN, "No 'product' input.");
                    OnFailed(err);
                }
            }
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// Creates a new service per call and blocks the calling thread on Task.Result until the
        /// async request completes. The product identifier is passed as its ushort value.
        /// </summary>
        private FWReleaseNotes FetchReleaseNotes(USB_PID productIdentifier)
        {
            var service = new FWReleaseNoteService(new HttpClientService());
            var task = service.GetFirmwareReleaseNoteAsync<FWReleaseNotes>((ushort)productIdentifier);
            FWReleaseNotes fwReleaseNotes = task.Result;
            return fwReleaseNotes;
        }

        /// <summary>
        /// Removes every single digit wrapped in braces, then trims whitespace. For example, "{2}
        /// Fixes audio" becomes "Fixes audio", but "{12}" has two digits and stays.
        /// </summary>
        private string TrimmedFWReleaseNotesText (string releaseTextNote)
        {
            string trimmedFWReleaseNotesText = Regex.Replace(releaseTextNote, @"\{\d\}", "").Trim();
            return trimmedFWReleaseNotesText;
        }

        /// <summary>
        /// Walks the enum values in the order Enum.GetValues gives them, sorted by value, and
        /// returns the first whose marker appears in the text. The doubled braces in the
        /// interpolation produce literal braces, so the value numbered 2 is searched for as "{2}".
        /// If no marker matches, the method returns NONE.
        /// </summary>
        private FW_RELEASE_PRIORITY FWReleasePriority(string releaseTextNote) 
        {
            
            foreach (FW_RELEASE_PRIORITY releasePriority in Enum.GetValues(typeof(FW_RELEASE_PRIORITY)))
            {
                var priorityString = $"{{{(int)releasePriority}}}";
                if (releaseTextNote.Contains(priorityString))
                {
                    return releasePriority;
                }
            }

            return FW_RELEASE_PRIORITY.NONE;
        }
    }
}
