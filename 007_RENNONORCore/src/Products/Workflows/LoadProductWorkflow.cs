/*
 * Base for loading a product: creates the endpoint-connect, latest-firmware-version and
 * release-notes tasks and gives them the product and its endpoint. It turns a finished run into a
 * LoadProductWorkflowOutput. The graph is left empty here, so subclasses must attach these tasks,
 * and any of their own, under the root. The version and release-notes tasks are marked as not
 * required.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    public abstract class LoadProductWorkflow : Workflow
    {
        protected ConnectEndpointTask ConnectEndpointTask { get; set; }
        protected virtual GetLatestFWVersionTask GetLatestFWVersionTask { get; set; }
        protected GetFWReleaseNotesTask GetFWReleaseNotesTask { get; set; }

        public LoadProductWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        /// <summary>
        /// Does not call base.CreateTasks. Subclasses that call this method get the three tasks
        /// assigned before they create their own.
        /// </summary>
        protected override void CreateTasks()
        {
            ConnectEndpointTask = new ConnectEndpointTask();
            GetLatestFWVersionTask = new GetLatestFWVersionTask();
            GetFWReleaseNotesTask = new GetFWReleaseNotesTask();
        }

        protected override void ConfigureTasks()
        {
            var input = (LoadProductWorkflowInput)Input;
            ConnectEndpointTask.StaticInput["endpoint"] = input.Product.ApplicationEndpoint;
            GetLatestFWVersionTask.StaticInput["product"] = input.Product;
            GetFWReleaseNotesTask.StaticInput["product"] = input.Product;
            GetLatestFWVersionTask.Required = false;
            GetFWReleaseNotesTask.Required = false;
        }

        protected override void CreateGraph()
        {

        }

        /// <summary>
        /// Each result falls back when its task produced nothing: the latest version stays null.
        /// The notes stay null and the priority stays NONE unless both "releaseNotes" and
        /// "releasePriority" are present, so notes without a priority are dropped as well.
        /// </summary>
        protected override WorkflowOutput FinalOutput()
        {
            Logger.T("");
            Version latestFWVersion = null;
            if (GetLatestFWVersionTask.Output != null && GetLatestFWVersionTask.Output.ContainsKey("latestFWVersion"))
            {
                latestFWVersion = (Version)GetLatestFWVersionTask.Output["latestFWVersion"];
            } else {
                Logger.W("GetLatestFWVersionTask output is null or doesn't contain key: 'latestFWVersion'");
            }

            ReleaseNotes releaseNotes = null;
            FW_RELEASE_PRIORITY releasePriority = FW_RELEASE_PRIORITY.NONE;
            if (GetFWReleaseNotesTask.Output != null && GetFWReleaseNotesTask.Output.ContainsKey("releaseNotes") && GetFWReleaseNotesTask.Output.ContainsKey("releasePriority"))
            {
                releaseNotes = (ReleaseNotes)GetFWReleaseNotesTask.Output["releaseNotes"];
                releasePriority = (FW_RELEASE_PRIORITY)GetFWReleaseNotesTask.Output["releasePriority"];
            } else {
                Logger.W("GetFWReleaseNotesTask output is null or doesn't contain key: 'releaseNotes'");
            }

            // Settings start as an empty set and the running version is passed as null; the DIAG
            // load fills both after calling this method.
            var settings = new HashSet<ProductSetting>();

            return new LoadProductWorkflowOutput(((LoadProductWorkflowInput)Input).Product, settings, null, latestFWVersion, releasePriority, releaseNotes);
        }
    }
}
