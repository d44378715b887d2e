using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air.Workflows;
using RENNONOR.Core.Products.Workflows.EventArgs;

namespace RENNONOR.Presentation.Mobile.ViewModel.RestoreSettings.AirPearl
{
    /// <summary>
    /// Restores the earbuds' factory settings (tap functions, EQ preset, game mode) while the
    /// screen shows the progress, then goes back; the home screen hears the restored values from
    /// the product.
    /// </summary>
    public class RestoreSettingsViewModel : MobileBaseViewModel<Product>
    {
        private float _restoreSettingsProgress;
        private bool _isRestoring;

        public RestoreSettingsViewModel()
        {
        }

        public Product Product { get; set; }

        public override async Task Start(Product product)
        {
            Product = product;
            await base.Start();
        }

        /// <summary>
        /// Starts the restore once per visit.
        /// </summary>
        public void OnAppearing()
        {
            if (Product == null || _isRestoring) return;

            _isRestoring = true;
            RestoreSettingsProgress = 0f;
            WorkflowManager.Progress += OnWorkflowProgress;
            WorkflowManager.Finished += OnWorkflowFinished;
            WorkflowManager.Failed += OnWorkflowFailed;
            Product.RestoreDefaults();
        }

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public float RestoreSettingsProgress
        {
            get => _restoreSettingsProgress;
            set
            {
                _restoreSettingsProgress = value;
                OnPropertyChanged(nameof(RestoreSettingsProgress));
                OnPropertyChanged(nameof(RestoreSettingsProgressPercent));
            }
        }

        public string RestoreSettingsProgressPercent => $"{Core.Utilities.Utilities.PercentAsInteger(RestoreSettingsProgress)} %";

        private void OnWorkflowProgress(object sender, WorkflowProgressEventArgs e)
        {
            if (e.Workflow is RestoreAirPearlDefaultsWorkflow && e.Progress > RestoreSettingsProgress)
            {
                Device.BeginInvokeOnMainThread(() => RestoreSettingsProgress = e.Progress);
            }
        }

        private void OnWorkflowFinished(object sender, WorkflowFinishedEventArgs e)
        {
            if (e.Workflow is RestoreAirPearlDefaultsWorkflow)
            {
                Device.BeginInvokeOnMainThread(() => RestoreSettingsProgress = 1f);
                Done();
            }
        }

        private void OnWorkflowFailed(object sender, WorkflowFailedEventArgs e)
        {
            if (e.Workflow is RestoreAirPearlDefaultsWorkflow)
            {
                Logger.E($"Restoring the settings failed: {e.Error}");
                Done();
            }
        }

        private void Done()
        {
            WorkflowManager.Progress -= OnWorkflowProgress;
            WorkflowManager.Finished -= OnWorkflowFinished;
            WorkflowManager.Failed -= OnWorkflowFailed;
            _isRestoring = false;
            NavigateToPreviousScreen();
        }

        public override void Dispose()
        {
            WorkflowManager.Progress -= OnWorkflowProgress;
            WorkflowManager.Finished -= OnWorkflowFinished;
            WorkflowManager.Failed -= OnWorkflowFailed;
            base.Dispose();
        }
    }
}
