/*
 * Sets up a Halo firmware update as a workflow of five tasks: two image downloads, connecting the
 * other endpoint, creating an ini file and running the updater. ConfigureTasks fills each task's
 * StaticInput with the product taken from the UpdateFWWorkflowInput, a shared local folder and
 * per-endpoint file maps. CreateGraph then links the tasks into one parent-to-child chain under
 * RootTask. The task properties stay null until CreateTasks runs, so ConfigureTasks and
 * CreateGraph depend on it having run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RENNONOR.Core.Products.Halo.Workflows.Tasks.Update;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs.FWUpdate;

namespace RENNONOR.Core.Products.Halo.Workflows.Update
{
	public class UpdateHaloWorkflow : Workflow
	{
		public UpdateHaloWorkflow(WorkflowInput input) : base(input)
		{
		}


		protected DownloadImageTask DownloadSecondImageTask { get; set; }
		protected DownloadImageTask DownloadFirstImageTask { get; set; }



		protected ConnectOtherEndpointTask ConnectOtherEndpointTask { get; set; }
		protected CreateIniFileTask CreateIniFileTask { get; set; }
		protected RunUpdaterTask RunUpdaterTask { get; set; }

		protected override void CreateTasks()
		{
			DownloadFirstImageTask = new DownloadImageTask();
			DownloadSecondImageTask = new DownloadImageTask();

			ConnectOtherEndpointTask = new ConnectOtherEndpointTask();
			CreateIniFileTask = new CreateIniFileTask();
			RunUpdaterTask = new RunUpdaterTask();
		}

		protected override void ConfigureTasks()
		{
			// If Input is not an UpdateFWWorkflowInput, the as-cast yields null and reading
			// Product throws; a product that is not a HaloProduct throws InvalidCastException.
			var product = (HaloProduct)(Input as UpdateFWWorkflowInput).Product;
			var assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
			// Builds "<LocalApplicationData>\<assembly name>\" with a literal backslash, which the
			// download and updater tasks share.
			var pathDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + $"\\{assemblyName}\\";
			var projectPathDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

			DownloadFirstImageTask.StaticInput["product"] = product;
			DownloadFirstImageTask.StaticInput["pathDirectory"] = pathDirectory;
			// true selects the five-entry RX map and false the two-entry TX map.
			DownloadFirstImageTask.StaticInput["rxEndpointParameters"] = GetFWUpdateFileExtensions(true);
			DownloadFirstImageTask.StaticInput["txEndpointParameters"] = GetFWUpdateFileExtensions(false);

			ConnectOtherEndpointTask.StaticInput["product"] = product;

			DownloadSecondImageTask.StaticInput["product"] = product;
			DownloadSecondImageTask.StaticInput["pathDirectory"] = pathDirectory;
			DownloadSecondImageTask.StaticInput["rxEndpointParameters"] = GetFWUpdateFileExtensions(true);
			DownloadSecondImageTask.StaticInput["txEndpointParameters"] = GetFWUpdateFileExtensions(false);

			CreateIniFileTask.StaticInput["product"] = product;
			CreateIniFileTask.StaticInput["fwUpdateTXFiles"] = new List<string>() { "FW", "EXTFLASH" };
			CreateIniFileTask.StaticInput["fwUpdateRXFiles"] = new List<string>() { "FW", "EXTFLASH", "BT_APP", "BT_MD", "BT_VPR" };

			RunUpdaterTask.StaticInput["product"] = product;
			RunUpdaterTask.StaticInput["pathDirectory"] = pathDirectory;
			RunUpdaterTask.StaticInput["projectPathDirectory"] = projectPathDirectory;
		}

		protected override void CreateGraph()
		{
			// The chain runs RunUpdater, CreateIniFile, DownloadSecondImage, ConnectOtherEndpoint,
			// then DownloadFirstImage.
			RootTask.AddChild(RunUpdaterTask);
			RunUpdaterTask.AddChild(CreateIniFileTask);
			CreateIniFileTask.AddChild(DownloadSecondImageTask);
			DownloadSecondImageTask.AddChild(ConnectOtherEndpointTask);
			ConnectOtherEndpointTask.AddChild(DownloadFirstImageTask);
		}

		protected override WorkflowOutput FinalOutput()
		{
			Logger.T("");
			return new UpdateFWWorkflowOutput((Input as UpdateFWWorkflowInput).Product);
		}

		/// <summary>
		/// Each value is a file extension followed by a storageType query fragment. A new
		/// dictionary is built on every call, so the two download tasks never share one instance.
		/// </summary>
		private Dictionary<string, string> GetFWUpdateFileExtensions(bool isHaloRX)
		{
			if (isHaloRX)
			{
				return new Dictionary<string, string>
				{
					{ "FW", ".vtbhex&storageType=Firmware" },
					{ "EXTFLASH", ".vtbbin&storageType=External" },
					{ "BTAPP", ".bthex&storageType=BluetoothFirmware" },
					{ "BTMD", ".bteeprom&storageType=BluetoothEEProm" },
					{ "BTVPR", ".bthex&storageType=BluetoothVPR" }
				};
			}
			else
			{
				return new Dictionary<string, string>
				{
					{ "FW", ".vtbhex&storageType=Firmware" },
					{ "EXTFLASH", ".vtbbin&storageType=External" }
				};
			}
		}
	}
}
