/*
 * Fetches software release notes from a web service for the current platform and turns one
 * language's notes into display rows. StartExecution reads the platform, the running and latest
 * versions and the language from the task inputs. FetchCurrentReleaseNotes gets the service
 * response, FetchSWReleaseNotes picks one language entry, and CreateReleaseNotesText builds the
 * rows. On success the rows are stored in Output under "swReleaseNotes" and OnFinished is called;
 * the handled failure paths end in OnFailed with an Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using RENNONOR.Core.Network;
using RENNONOR.Core.Network.Client;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows.AppVersion.Tasks
{


    public class GetSWReleaseNotesTask : WorkflowTask
    {
        /// <summary>
        /// Only Failed (0) is tested: any other Status value from the service counts as usable.
        /// </summary>
        private enum SW_RELEASE_WS_STATUS
        {
            Failed = 0,
            Success = 1,
        }

        /// <summary>
        /// UNKNOWN and NONE reach the default branch of OnFailed(SW_RELEASE_NOTES_ERROR, bool),
        /// which reports nothing.
        /// </summary>
        private enum SW_RELEASE_NOTES_ERROR
        {
            SW_RELEASE_NOTES_NULL,
            PLATFORM_NULL,
            APPLICATION_RUNNING_SAME_VERSION,
            UNKNOWN,
            NONE,
        }

        /// <summary>
        /// Response shape of the release-notes service: a status, a message and a Result holding
        /// one ReleaseTextNotes entry per language, each with a list of text notes and optional
        /// links.
        /// </summary>
        public class SWReleaseNotesServiceObj
        {
            public int Status { get; set; }
            public String Message { get; set; }
            public SWReleaseTextNotesServiceWrapper Result { get; set; }
        }

        public class SWReleaseTextNotesServiceWrapper
        {
            public List<SWReleaseTextNotesWrapper> ReleaseTextNotes { get; set; }
        }

        public class SWReleaseTextNotesWrapper
        {
            public string Language { get; set; }
            public List<SWReleaseNotes> Notes { get; set; }
        }


        public class SWReleaseNotes
        {
            public string Text { get; set; }
            public SWReleaseNotesLink Link { get; set; }
        }

        public class SWReleaseNotesLink
        {
            public string Name { get; set; }
            public string Href { get; set; }
        }

        public override float ProgressWeight { get { return 2; } }

        public override int MaxAttempts { get { return 3; } }

        protected override void StartExecution()
        {
            Logger.D("");
            // An empty localized name sends the task to the PLATFORM_NULL failure further down.
            var platform = ViewModel.Utilities.Utilities.LocalizedName((Platform.NATIVE_PLATFORM)FirstInputMatchingKey("platform"));
            var runningSWVersion = (Version)FirstInputMatchingKey("runningSWVersion");
            var latestSWVersion = (Version)FirstInputMatchingKey("latestSWVersion");
            var runningLanguage = (DEVELOPMENT_LANGUAGE)FirstInputMatchingKey("runningLanguage");

            Logger.D($"RunningSWVersion: {runningSWVersion} LatestSWVersion: {latestSWVersion} RunningLanguage: {runningLanguage}");
            // Development and staging run modes fetch notes even when the running version already
            // equals the latest one, so notes can be checked without a version bump.
            if (runningSWVersion != latestSWVersion || GlobalState.Instance.RunMode == RUN_MODE.DEVELOPMENT || GlobalState.Instance.RunMode == RUN_MODE.STAGING)
            {

                if (!string.IsNullOrEmpty(platform))
                {
                    try
                    {
                        SWReleaseNotesServiceObj swReleaseNotesServiceObj = FetchCurrentReleaseNotes(platform);
                        // A null response, a Failed status or a missing Result all report
                        // SW_RELEASE_NOTES_NULL.
                        if (swReleaseNotesServiceObj != null && swReleaseNotesServiceObj.Status != (int)SW_RELEASE_WS_STATUS.Failed && swReleaseNotesServiceObj.Result != null)
                        {
                            List<ReleaseNoteRow> releaseNotesRows = FetchSWReleaseNotes(runningLanguage, swReleaseNotesServiceObj);
                            // An empty but non-null list still counts as success and yields
                            // ReleaseNotes with no rows.
                            if (releaseNotesRows != null)
                            {
                                Output["swReleaseNotes"] = new ReleaseNotes() { ReleaseNoteRows = releaseNotesRows };
                                OnFinished();
                                return;
                            }

                            OnFailed(SW_RELEASE_NOTES_ERROR.SW_RELEASE_NOTES_NULL, true);
                            return;
                        }

                        OnFailed(SW_RELEASE_NOTES_ERROR.SW_RELEASE_NOTES_NULL, true);
                    }
                    catch (HttpRequestException e)
                    {
                        Logger.E("Exception: " + e);
                        Error error = new Error(GetType().Name, Error.CODE.NETWORK_FAILURE, "Failed to contact SW version server");
                        OnFailed(error);
                    }
                    catch (AggregateException e)
                    {
                        Logger.E("Exception: " + e);
                        Error error = new Error(GetType().Name, Error.CODE.INVALID_VALUE, "Failed to locate SW versions on server.");
                        OnFailed(error);
                    }
                }

                else
                {
                    OnFailed(SW_RELEASE_NOTES_ERROR.PLATFORM_NULL, true);
                    return;
                }
            }
            else
            {
                OnFailed(SW_RELEASE_NOTES_ERROR.APPLICATION_RUNNING_SAME_VERSION, true);
                return;
            }
        }

        private void OnFailed(SW_RELEASE_NOTES_ERROR swReleaseNotesError, bool terminal)
        {
            switch (swReleaseNotesError)
            {
                // This case uses the one-argument OnFailed, while the platform and same-version
                // cases pass true as a second argument.
                case SW_RELEASE_NOTES_ERROR.SW_RELEASE_NOTES_NULL:
                    {
                        Error error = new Error(GetType().Name, Error.CODE.NETWORK_FAILURE, "Failed to get SW Releases notes from server");
                        OnFailed(error);
                        break;
                    }
                case SW_RELEASE_NOTES_ERROR.PLATFORM_NULL:
                    {
                        Error error = new Error(GetType().Name, Error.CODE.UNKNOWN, "Platform can't be empty!");
                        OnFailed(error, true);
                        break;
                    }
                case SW_RELEASE_NOTES_ERROR.APPLICATION_RUNNING_SAME_VERSION:
                    {
                        Error error = new Error(GetType().Name, Error.CODE.UNKNOWN, "Application is running the latest version.");
                        OnFailed(error, true);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh HttpClientService for each call; the method is virtual, so a subclass can
        /// supply the response another way.
        /// </summary>
        protected virtual SWReleaseNotesServiceObj FetchCurrentReleaseNotes(string platform)
        {
            var httpClientService = new HttpClientService();
            var softwareReleaseNotesService = new SWReleaseNoteService(httpClientService);

            // Blocks the calling thread until the async request finishes.
            var swReleaseServiceTask = Task.Run(async () => await softwareReleaseNotesService.GetSWReleaseNoteAsync<SWReleaseNotesServiceObj>(platform));
            return swReleaseServiceTask.Result;
        }

        /// <summary>
        /// Matching is a case-insensitive substring test on the enum name. For example, running
        /// language EN lowercases to "en" and matches a Language of "en-US". If no entry matches,
        /// English is tried next, and null is returned when neither is found.
        /// </summary>
        protected virtual List<ReleaseNoteRow> FetchSWReleaseNotes(DEVELOPMENT_LANGUAGE primaryLanguage, SWReleaseNotesServiceObj swReleaseNotesServiceObj)
        {
            SWReleaseTextNotesWrapper primaryReleaseNotes = swReleaseNotesServiceObj.Result.ReleaseTextNotes
                .Where(notes => notes.Language.ToLower().Contains(primaryLanguage.ToString().ToLower()))
                .FirstOrDefault();
            if (primaryReleaseNotes == null)
            {
                primaryReleaseNotes = swReleaseNotesServiceObj.Result.ReleaseTextNotes
                .Where(notes => notes.Language.ToLower().Contains(DEVELOPMENT_LANGUAGE.EN.ToString().ToLower()))
                .FirstOrDefault();
            }
            if (primaryReleaseNotes == null)
            {

                return null;
            }
            return CreateReleaseNotesText(primaryReleaseNotes);
        }

        /// <summary>
        /// Builds one row per note and drops notes that have neither text nor a complete link.
        /// </summary>
        private List<ReleaseNoteRow> CreateReleaseNotesText(SWReleaseTextNotesWrapper primaryReleaseNotes)
        {
            List<ReleaseNoteRow> releaseNotesRows = new List<ReleaseNoteRow>();

            foreach (SWReleaseNotes releaseNote in primaryReleaseNotes.Notes)
            {
                ReleaseNoteRow releaseNoteRow = new ReleaseNoteRow();
                if (!string.IsNullOrEmpty(releaseNote.Text))
                {
                    Logger.D("Release note text: " + releaseNote.Text);
                    // The text is prefixed with a dash, so "Bug fixes" becomes "-Bug fixes".
                    releaseNoteRow.ReleaseTextRow = "-" + releaseNote.Text;
                }
                // A link is used only when both its name and its href are non-empty; a link with a
                // name but no href is ignored.
                if (releaseNote.Link != null && !string.IsNullOrEmpty(releaseNote.Link.Name) && !string.IsNullOrEmpty(releaseNote.Link.Href))
                {
                    Logger.D("Release note Link name: " + releaseNote.Link.Name + " url: " + releaseNote.Link.Href);
                    // The href is appended to the new row's ReleaseLink rather than assigned to
                    // it.
                    releaseNoteRow.ReleaseLink += releaseNote.Link.Href;
                    releaseNoteRow.ReleaseLinkName = releaseNote.Link.Name;
                }
                // A note with an empty Text and a null Link produces no row.
                if (!string.IsNullOrEmpty(releaseNoteRow.ReleaseTextRow) || !string.IsNullOrEmpty(releaseNoteRow.ReleaseLinkName)) // if either does exists then add else dont show empty row
                {
                    releaseNotesRows.Add(releaseNoteRow);
                }
            }

            return releaseNotesRows;
        }
    }
}
