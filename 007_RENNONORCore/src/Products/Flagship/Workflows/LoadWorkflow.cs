/*
 * Loads a Flagship product by connecting its application endpoint and then reporting fixed load
 * results. The workflow holds a single task, ConnectEndpointTask, which is configured with the
 * product taken from the LoadProductWorkflowInput. FinalOutput reads nothing from that task; it
 * builds a LoadProductWorkflowOutput from constants plus the product from the input.
 */
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Workflows.Tasks.Update;
using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Products.Flagship.Workflows
{
    class LoadWorkflow : Workflow
    {
        protected ConnectEndpointTask ConnectEndpointTask { get; set; }

        public LoadWorkflow(LoadProductWorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            base.CreateTasks();
            ConnectEndpointTask = new ConnectEndpointTask();
        }

        protected override void ConfigureTasks()
        {
            base.ConfigureTasks();
            var loadInput = (LoadProductWorkflowInput)Input;
            // The endpoint reaches the task through StaticInput under the key "endpoint"; only the
            // application endpoint is used here, not the bootloader one.
            ConnectEndpointTask.StaticInput["endpoint"] = loadInput.Product.ApplicationEndpoint;
        }

        protected override void CreateGraph()
        {
            // The connect task is the root's only child, so it makes up the whole task graph.
            RootTask.AddChild(ConnectEndpointTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();
            var typedInput = Input as LoadProductWorkflowInput;
            var product = typedInput.Product;

            Version runningVersion = new Version()
            {
                MajorVersion = 0,
                MinorVersion = 0,
                ReleaseVersion = 0,
                OptionalVersion = 0,
            };

            Version latestVersion = new Version()
            {
                MajorVersion = 0,
                MinorVersion = 0,
                ReleaseVersion = 0,
                OptionalVersion = 0,
            };

            ReleaseNotes releaseNotes = new ReleaseNotes()
            {
                ProductId = (UInt16)product.ProductIdentifier,
                ReleaseTextNote = "Dummy",
            };

            FW_RELEASE_PRIORITY releasePriority = FW_RELEASE_PRIORITY.NONE;
            HashSet<ProductSetting> productSettings = new HashSet<ProductSetting>();

            return new LoadProductWorkflowOutput(
                typedInput.Product,
                productSettings,
                runningVersion,
                latestVersion,
                releasePriority,
                releaseNotes);
        }
    }
}
