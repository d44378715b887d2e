/*
 * Extends the base product load with two DIAG tasks: one reads the running firmware version and
 * one reads the product's settings. Their concrete types come from two virtual Type properties and
 * are built by reflection in CreateTasks, after the base has created the connect, latest-version
 * and release-notes tasks. CreateGraph hangs two branches off the root. One is the settings task
 * alone; the other is release notes over latest version over running version over connect.
 * FinalOutput adds the running version and the loaded settings to the base output.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Workflows
{
    public abstract class LoadDIAGProductWorkflow : LoadProductWorkflow
    {
        protected virtual GetDIAGRunningFWVersionTask GetRunningFWVersionTask { get; set; }
        protected virtual GetDIAGSettingsTask GetSettingsTask { get; set; }
        
        public LoadDIAGProductWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        /// <summary>
        /// Default type for the running-version task. An override must return a type with a public
        /// parameterless constructor for Activator.CreateInstance, and one that is a
        /// GetDIAGRunningFWVersionTask for the cast.
        /// </summary>
        protected virtual Type GetRunningFWVersionTaskType
        {
            get
            {
                return typeof(GetDIAGRunningFWVersionTask);
            }
        }

        /// <summary>
        /// Has no default: unless a subclass overrides it, CreateTasks throws when it asks for this
        /// type.
        /// </summary>
        protected virtual Type GetSettingsTaskType
        {
            get
            {
                throw new System.Exception("Template property.  Override in subclass.");
            }
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
            GetRunningFWVersionTask = (GetDIAGRunningFWVersionTask)Activator.CreateInstance(GetRunningFWVersionTaskType);
            GetSettingsTask = (GetDIAGSettingsTask)Activator.CreateInstance(GetSettingsTaskType);
        }

        protected override void ConfigureTasks()
        {
            // The base has already set the connect endpoint, the product on the latest-version and
            // release-notes tasks, and their Required flags. The lines below set those same values
            // again and then configure the two DIAG tasks.
            base.ConfigureTasks();
            var input = (LoadProductWorkflowInput)Input;
            ConnectEndpointTask.StaticInput["endpoint"] = input.Product.ApplicationEndpoint;
            GetRunningFWVersionTask.StaticInput["endpoint"] = input.Product.ApplicationEndpoint;
            GetRunningFWVersionTask.StaticInput["product"] = input.Product;
            GetLatestFWVersionTask.StaticInput["product"] = input.Product;
            GetFWReleaseNotesTask.StaticInput["product"] = input.Product;
            GetSettingsTask.StaticInput["product"] = input.Product;
            GetLatestFWVersionTask.Required = false;
            GetFWReleaseNotesTask.Required = false;
        }

        protected override void CreateGraph()
        {
            RootTask.AddChild(GetFWReleaseNotesTask);
            RootTask.AddChild(GetSettingsTask);
            // The connect task sits deepest in this branch, beneath the running-version task that
            // is given the same endpoint.
            GetFWReleaseNotesTask.AddChild(GetLatestFWVersionTask);
            GetLatestFWVersionTask.AddChild(GetRunningFWVersionTask);
            GetRunningFWVersionTask.AddChild(ConnectEndpointTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T("");
            // The base output already carries the latest version, release priority and notes, plus
            // an empty settings set that the loop below fills.
            var output = (LoadProductWorkflowOutput)base.FinalOutput();
            if (GetRunningFWVersionTask.Output != null && GetRunningFWVersionTask.Output.ContainsKey("runningFWVersion"))
            {
                output.RunningFWVersion = (Version)GetRunningFWVersionTask.Output["runningFWVersion"];
            } else {
                Logger.W("GetDIAGRunningFWVersionTask output is null or doesn't contain key: 'runningFWVersion'");
            }

            if (GetSettingsTask.Output != null && GetSettingsTask.Output.ContainsKey("settings"))
            {
                // Each loaded setting is stamped with the LOAD origin and added to the output.
                // When the task has no "settings" output, only a warning is logged and the set
                // stays empty.
                foreach (var setting in (HashSet<ProductSetting>)GetSettingsTask.Output["settings"])
                {
                    setting.Origin = ProductSetting.ORIGIN.LOAD;
                    output.Settings.Add(setting);
                }
            } else {
                Logger.W("GetSettingsTask output is null or doesn't contain key: 'settings'");
            }
            
            return output;
        }
    }
}
