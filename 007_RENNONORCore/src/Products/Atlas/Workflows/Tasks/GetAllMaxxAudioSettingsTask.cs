/*
 * Checks that a "product" input exists and is connected, then produces an empty "maxxSettings" set
 * and a "settings" set that joins it with whatever arrives from below; if either check fails, the
 * task fails.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    public class GetAllMaxxAudioSettingsTask : RENNONOR.Core.Products.Workflows.Tasks.WorkflowTask
    {
        protected override void StartExecution()
        {
            Logger.D();
            
            Product product = (Product)this.FirstInputMatchingKey("product");

            // Both checks fail the task with a GENERAL error and the same extra flag; OnFinished
            // is reached only when the product is present and connected.
            if(product != null)
            {
                if(product.IsConnected)
                {
                    // The copy made below keeps "maxxSettings" to this reader's own set, while
                    // only "settings" also takes what comes from below. Example: 2 settings from
                    // below give "settings" 2 entries and "maxxSettings" none.
                    this.Output["maxxSettings"] = new HashSet<ProductSetting>();

                    // ApplySettingWorkflow chains the readers under VerifySettingTask, which reads
                    // "settings": each hands on what it read together with what the reader below it handed on.
                    var settings = new HashSet<ProductSetting>((HashSet<ProductSetting>)this.Output["maxxSettings"]);
                    HashSet<ProductSetting> settingsBelow = FirstInputMatchingKey("settings");
                    if (settingsBelow != null)
                        settings.UnionWith(settingsBelow);
                    this.Output["settings"] = settings;
                    this.OnFinished();                                                                
                }
                else
                {
                    // Product not connected.
                    Error err = new Error(this.GetType().Name, Error.CODE.GENERAL, "Product not connected.");
                    this.OnFailed(err, true);
                }
            }
            else
            {
                // Must provide product as an input! 
                Error err = new Error(this.GetType().Name, Error.CODE.GENERAL, "No 'product' input.");
                this.OnFailed(err, true);
            }
        }

        protected override bool CancelExecution()
        {
            return false;
        }
    }
}
