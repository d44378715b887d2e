/*
 * Looks up firmware release notes for a connected product and derives a release priority and a
 * list of bullet rows from the note text. It runs only when the running and latest firmware
 * versions differ, or always in development and staging run modes. It needs the inputs "product",
 * "runningFWVersion" and "latestFWVersion". It publishes "releaseNotes" and "releasePriority", and
 * the OnFinished override also passes "runningFWVersion" through to later tasks.
 */
using RENNONOR.Core.Network;
using RENNONOR.Core.Network.Client;
using System.Net.Http;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RENNONOR.Core.Products;

namespace RENNONOR.Core.Products.Workflows.Tasks
{
    public class GetFWReleaseNotesTask : WorkflowTask
    {
        // Progress weight is how much to increase the workflow progress by when
        // this task completes.
        public override float ProgressWeight => 2;

        public override int MaxAttempts => 3;

        protected override void StartExecution()
        {
            var prod = (Product)FirstInputMatchingKey("product");
            var runningVersion = (Version)FirstInputMatchingKey("runningFWVersion");
            var latestVersion = (Version)FirstInputMatchingKey("latestFWVersion");

            // Check to see if we already know the latest versions.  If not we'll do a fetch.
            if (runningVersion != latestVersion || GlobalState.Instance.RunMode == RUN_MODE.DEVELOPMENT || GlobalState.Instance.RunMode == RUN_MODE.STAGING)
            {
                if (prod != null)
                {
                    if (prod.IsConnected)
                    {
                        OnProgress(0.1f);

                        try
                        {
                            var releaseNotes = FetchReleaseNotes(prod.ProductIdentifier);
                            // The priority must be read before trimming, because
                            // TrimmedFWReleaseNotesText strips the brace flags that
                            // FWReleasePriority searches for. For "Fixes bugs. {2}", the priority
                            // is the enum member with value 2, and the stored text becomes "Fixes
                            // bugs.".
                            var priority = FWReleasePriority(releaseNotes.ReleaseTextNote);
                            releaseNotes.ReleaseTextNote = TrimmedFWReleaseNotesText(releaseNotes.ReleaseTextNote);

                            releaseNotes.ReleaseNoteRows = FormattedReleaseNotesText(TrimmedFWReleaseNotesText(releaseNotes.ReleaseTextNote));

                            Logger.D($"Release notes: {releaseNotes}");

                            OnProgress(0.9f);
                            Output["releaseNotes"] = releaseNotes;
                            Output["releasePriority"] = priority;

                            OnFinished();
                        }
                        catch (HttpRequestException ex)
                        {
                            Logger.E($"exception: {ex}");

                            var error = new Error(GetType().Name, Error.CODE.NETWORK_FAILURE, "Failed to contact FW release notes server.");

                            OnFailed(error, isCritical: false);
                        }
                        catch (AggregateException ex)
                        {
                            Logger.E($"exception: {ex}");

                            var error = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Failed to locate FW release notes on server.");

                            OnFailed(error, isCritical: false);
                        }
                    }
                    else
                    {
                        var error = new Error(GetType().Name, Error.CODE.NONE, "Product not connected.");
                        OnFailed(error, isCritical: true);
                    }
                }
                else
                {
                    var error = new Error(GetType().Name, Error.CODE.NONE, "No 'product' input.");
                    OnFailed(error, isCritical: true);
                }
            }
            else
            {
                Logger.D("Running and latest FW are the same, skipping FW release notes.");
                OnFinished();
            }
        }

        //Cascade progress
        protected override void OnFinished()
        {
            // Forwards the running version on both the skip path and the success path, so later
            // tasks in the workflow still see it.
            if (InputContainsKey("runningFWVersion"))
            {
                Output["runningFWVersion"] = FirstInputMatchingKey("runningFWVersion");
            }
            base.OnFinished();
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        private ReleaseNotes FetchReleaseNotes(USB_PID productIdentifier)
        {
            // A new client and service are built on each call. Task.Run plus Result turns the
            // async lookup into a blocking call on the executing thread.
            var httpClientService = new HttpClientService();
            var firmareReleaseNoteService = new FWReleaseNoteService(httpClientService);
            return System.Threading.Tasks.Task.Run(async () => await firmareReleaseNoteService.GetFirmwareReleaseNoteAsync<ReleaseNotes>((ushort)productIdentifier)).Result;
        }

        private string TrimmedFWReleaseNotesText(string releaseTextNote)
        {
            if (releaseTextNote == null) return null;
            // The pattern removes only single-digit brace tokens such as "{3}". A token like
            // "{12}" is left in place.
            var cleanString = Regex.Replace(releaseTextNote, @"\{\d\}", "");
            cleanString = cleanString.Trim();
            
            return cleanString;
        }

        private List<ReleaseNoteRow> FormattedReleaseNotesText(string releaseTextNote)
        {

            // Blank text yields null rather than an empty list, so consumers of ReleaseNoteRows
            // must handle null.
            if (string.IsNullOrWhiteSpace(releaseTextNote))
            {
                return null;
            }

            var releaseNoteRows = new List<ReleaseNoteRow>();

            // Splitting on '.' breaks the text into sentences. For "Fixes bugs. Adds logging.",
            // the pieces are "Fixes bugs", " Adds logging" and "". The empty piece is skipped, and
            // the others become "-Fixes bugs" and "-Adds logging".
            foreach (string textRow in releaseTextNote.Split('.'))
            {
                if (string.IsNullOrEmpty(textRow)) continue;
                
                // Skips any leftover piece that is wholly a brace token, such as a multi-digit
                // flag the regex did not remove.
                if (textRow.StartsWith("{") && textRow.EndsWith("}")) continue;
                
                var row = new ReleaseNoteRow();
                row.ReleaseTextRow = $"-{textRow.Trim()}";
                releaseNoteRows.Add(row);
            }

            return releaseNoteRows;
        }

        private FW_RELEASE_PRIORITY FWReleasePriority(string releaseTextNote)
        {
            if (string.IsNullOrEmpty(releaseTextNote))
            {
                Logger.W("Missing FW release priority.  Defaulting to NORMAL.");
                return FW_RELEASE_PRIORITY.NORMAL;
            }

            Logger.I($"releaseTextNote: {releaseTextNote}");
            
            //Ideally we do this as an enumerated keys on the response model, here we will just foreach each priority vaiant and look for the optional flag
            var priorityTypes = (FW_RELEASE_PRIORITY[])Enum.GetValues(typeof(FW_RELEASE_PRIORITY));
            // Enum.GetValues returns members sorted by value, so when several flags appear, the
            // lowest-valued one wins.
            foreach (var item in priorityTypes)
            {
                var priorityFlag = $"{{{(int)item}}}";
                if (releaseTextNote.Contains(priorityFlag))
                {
                    return item;
                }
            }

            Logger.W("Missing FW release priority.  Defaulting to NORMAL.");
            return FW_RELEASE_PRIORITY.NORMAL;
        }
    }
}
