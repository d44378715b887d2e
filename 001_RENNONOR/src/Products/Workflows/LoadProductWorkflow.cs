/*
 * Loads a product's current state: its settings plus the running and latest firmware versions and
 * the release notes. Setup gives each task the product, marks the latest-version and release-notes
 * lookups optional, and builds a tree with settings and release notes under the root and the two
 * version lookups under release notes. FinalOutput collects the task outputs, using null or NONE
 * where an optional task failed or produced nothing.
 */
using System.Collections.Generic;
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows.InputOutputs;

namespace RENNONOR.Products.Workflows 
{	
	public abstract class LoadProductWorkflow : Workflow
	{		
		protected Tasks.GetRunningFWVersionsTask GetRunningFWVersionsTask { get; set; }
		protected Tasks.GetLatestFWVersionsTask GetLatestFWVersionsTask { get; set; }
		protected Tasks.GetFWReleaseNotesTask GetFWReleaseNotesTask { get; set; }
		protected Tasks.GetSettingsTask GetSettingsTask { get; set; }

		public LoadProductWorkflow(LoadProductWorkflowInput input) : base(input) { }
		
		protected override void Setup()
		{
			var input = (Input as LoadProductWorkflowInput);
				
			GetRunningFWVersionsTask.StaticInput["product"] = input.Product;
			GetLatestFWVersionsTask.StaticInput["product"] = input.Product;
            GetFWReleaseNotesTask.StaticInput["product"] = input.Product;
			GetSettingsTask.StaticInput["product"] = input.Product;
			
            // These two are not required, so once their attempts run out Workflow skips them and
            // continues instead of failing the whole load.
            GetLatestFWVersionsTask.Required = false;
            GetFWReleaseNotesTask.Required = false;
            
			// " ROOT TASK "
			RootTask.AddChild(GetSettingsTask);
            
			RootTask.AddChild(GetFWReleaseNotesTask);
            
            // GetFWReleaseNotes のサブタスク
			GetFWReleaseNotesTask.AddChild(GetRunningFWVersionsTask); 
			GetFWReleaseNotesTask.AddChild(GetLatestFWVersionsTask);
		}
		
		protected override WorkflowOutput FinalOutput()
		{
			Logger.T("");
            
			var product = (Input as LoadProductWorkflowInput).Product;
			// Read unconditionally, unlike the optional lookups below, because this task is not
			// marked optional here.
			var runningFWVersion = (FWVersion)GetRunningFWVersionsTask.Output["runningFWVersion"];
			
			FWVersion latestFWVersion = null;
			if (GetLatestFWVersionsTask.State != Tasks.WorkflowTask.STATE.FAILED)
			{
				latestFWVersion = (FWVersion)GetLatestFWVersionsTask.Output["latestFWVersion"];
			}
            
            FWReleaseNotes releaseNotes = null;
            // Release notes and priority are each checked for both task state and key presence,
            // since the task may finish without producing them.
            if (GetFWReleaseNotesTask.State != Tasks.WorkflowTask.STATE.FAILED && GetFWReleaseNotesTask.Output.ContainsKey("releaseNotes"))
            {
                releaseNotes = (FWReleaseNotes)GetFWReleaseNotesTask.Output["releaseNotes"];
            }
			
            FW_RELEASE_PRIORITY releasePriority = FW_RELEASE_PRIORITY.NONE;
            if (GetFWReleaseNotesTask.State != Tasks.WorkflowTask.STATE.FAILED && GetFWReleaseNotesTask.Output.ContainsKey("releasePriority"))
            {
                releasePriority = (FW_RELEASE_PRIORITY)GetFWReleaseNotesTask.Output["releasePriority"];
            }
			
			var settings = (HashSet<ProductSetting>)GetSettingsTask.Output["settings"];
			
			// Set the FINAL State
			foreach (var setting in settings)
			{
				// Every loaded setting is tagged with LOAD origin before it is returned.
				setting.Origin = ProductSetting.ORIGIN.LOAD;
			}

			return new LoadProductWorkflowOutput(product, settings, runningFWVersion, latestFWVersion, releasePriority, releaseNotes);
		}
	}
}
