/*
 * Applies one setting to a product and reports what the product holds afterwards. Setup hangs
 * three tasks in a chain under the root task (verify, then get settings, then apply) and gives
 * each one the product or setting through StaticInput. FinalOutput prefers the setting that
 * verification read back and falls back to the requested one.
 */
using RENNONOR.Products.Settings;
using RENNONOR.Products.Workflows.InputOutputs;
using RENNONOR.Interfaces;
using RENNONOR.Products.Workflows.Tasks;

namespace RENNONOR.Products.Workflows
{	
	public abstract class ApplySettingWorkflow : Workflow
	{		
		protected ApplySettingTask ApplySettingTask { get; set; }
		protected GetSettingsTask GetSettingsTask { get; set; }
		protected VerifySettingTask VerifySettingTask { get; set; }
        
		public ApplySettingWorkflow(ApplySettingWorkflowInput input) : base(input) { }
		
		/// <summary>
		/// Subclasses must assign the three task properties before Start calls this, since each one
		/// is dereferenced here.
		/// </summary>
		protected override void Setup()
		{	
			ApplySettingWorkflowInput input = Input as ApplySettingWorkflowInput;
            
			ApplySettingTask.StaticInput["product"] = input.Product;
			ApplySettingTask.StaticInput["setting"] = input.Setting;
            
			GetSettingsTask.StaticInput["product"] = input.Product;
            
			VerifySettingTask.StaticInput["appliedSetting"] = input.Setting;
            
			// ROOT TASK
			RootTask.AddChild(VerifySettingTask);
			
			// ApplySettingWorkflow
			VerifySettingTask.AddChild(GetSettingsTask);
			
			GetSettingsTask.AddChild(ApplySettingTask);
		}
		
		protected override WorkflowOutput FinalOutput()
		{
			var product = (Input as ApplySettingWorkflowInput).Product;
			ProductSetting setting;
            
			// Retrieved (produced by VerifySettingTask)
			if (VerifySettingTask.Output.ContainsKey("returnedSetting"))
			{
				Logger.D("Using read-back ProductSetting.");
				setting = (ProductSetting)VerifySettingTask.Output["returnedSetting"];
			}
            
			// Fallback (provided by input)
			else
			{
				Logger.W("Using applied ProductSetting.");
				setting = (Input as ApplySettingWorkflowInput).Setting;
			}
			
			// Tagged as coming from an apply, whichever source was used.
			setting.Origin = ProductSetting.ORIGIN.APPLY;

			return new ApplySettingWorkflowOutput(product, setting);
		}
	}
}
