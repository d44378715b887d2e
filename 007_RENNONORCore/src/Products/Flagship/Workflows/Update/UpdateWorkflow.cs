/*
 * Updates the Flagship TX and RX devices together in one workflow. It finds both products through
 * the product manager and gives them, together with the entry assembly's directory, to its tasks
 * through StaticInput. Six tasks form a single chain under the root: native updater, parse RX,
 * parse TX, download RX, download TX, wait for devices. Keys pass along that chain:
 * ParseTXImageTask writes txFWDirectory, which ParseRXImageTask and RunNativeUpdaterTask read, and
 * ParseRXImageTask writes the rxFWDirectory that the updater reads. The output names only the
 * product from the input.
 */
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.ProductManager;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;
using RENNONOR.Core.Products.Workflows.Tasks.Update;
using RENNONOR.Core.Products.Flagship.Workflows.Tasks.Update;
using System;
using System.IO;
using System.Reflection;

namespace RENNONOR.Core.Products.Flagship.Workflows.Update
{
    class UpdateWorkflow : Workflow
    {
        private WaitForDevicesAvailableTask WaitForDevicesAvailableTask { get; set; }

        private DownloadTXImageTask DownloadTXImageTask { get; set; }

        private DownloadRXImageTask DownloadRXImageTask { get; set; }

        private ParseTXImageTask ParseTXImageTask { get; set; }

        private ParseRXImageTask ParseRXImageTask { get; set; }

        private RunNativeUpdaterTask RunNativeUpdaterTask { get; set; }

        public UpdateWorkflow(WorkflowInput input) : base(input)
        {
        }

        protected override void CreateTasks()
        {
            WaitForDevicesAvailableTask = new WaitForDevicesAvailableTask();
            DownloadTXImageTask = new DownloadTXImageTask();
            DownloadRXImageTask = new DownloadRXImageTask();
            ParseTXImageTask = new ParseTXImageTask();
            ParseRXImageTask = new ParseRXImageTask();
            RunNativeUpdaterTask = new RunNativeUpdaterTask();
        }

        protected override void ConfigureTasks()
        {
            var updateInput = (UpdateFWWorkflowInput)Input;
            // Both products are looked up here rather than taken from the input, whose Product is
            // used only for the final output.
            var txProduct = TXProduct();
            var rxProduct = RXProduct();
            var assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            var pathDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + assemblyName + "\\";
            // projectPathDirectory is the folder of the entry assembly's file, which
            // RunNativeUpdaterTask passes on to the native updater.
            var projectPathDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            // The download and parse tasks each get their product under the key "product", while
            // the wait and updater tasks get both under "txProduct" and "rxProduct".
            WaitForDevicesAvailableTask.StaticInput["txProduct"] = txProduct;
            WaitForDevicesAvailableTask.StaticInput["rxProduct"] = rxProduct;
            DownloadTXImageTask.StaticInput["product"] = txProduct;
            DownloadRXImageTask.StaticInput["product"] = rxProduct;
            ParseTXImageTask.StaticInput["product"] = txProduct;
            ParseRXImageTask.StaticInput["product"] = rxProduct;
            RunNativeUpdaterTask.StaticInput["txProduct"] = txProduct;
            RunNativeUpdaterTask.StaticInput["rxProduct"] = rxProduct;
            RunNativeUpdaterTask.StaticInput["pathDirectory"] = pathDirectory;
            RunNativeUpdaterTask.StaticInput["projectPathDirectory"] = projectPathDirectory;
        }

        protected override void CreateGraph()
        {
            // Each AddChild hangs the next task beneath the previous one, so the graph is one path
            // from the root down to WaitForDevicesAvailableTask.
            RootTask.AddChild(RunNativeUpdaterTask);
            RunNativeUpdaterTask.AddChild(ParseRXImageTask);
            ParseRXImageTask.AddChild(ParseTXImageTask);
            ParseTXImageTask.AddChild(DownloadRXImageTask);
            DownloadRXImageTask.AddChild(DownloadTXImageTask);
            DownloadTXImageTask.AddChild(WaitForDevicesAvailableTask);
        }

        protected override WorkflowOutput FinalOutput()
        {
            Logger.T();
            var typedInput = Input as UpdateFWWorkflowInput;
            return new UpdateFWWorkflowOutput(typedInput.Product);
        }

        /// <summary>
        /// Returns the first FlagshipTXProduct in AllProducts, or null when none is registered;
        /// RXProduct below does the same for FlagshipRXProduct.
        /// </summary>
        private Product TXProduct()
        {
            foreach (var product in RENNONORLocator.Instance.Resolve<IProductManager>().AllProducts)
            {
                if (product is FlagshipTXProduct)
                {
                    return product;
                }
            }
            return null;
        }

        private Product RXProduct()
        {
            foreach (var product in RENNONORLocator.Instance.Resolve<IProductManager>().AllProducts)
            {
                if (product is FlagshipRXProduct)
                {
                    return product;
                }
            }
            return null;
        }
    }
}
