/*
 * Backs a screen that builds a custom stream EQ preset on a ViperProduct from three slider values
 * and a name. Start resets the sliders. Every slider setter then rebuilds an AudioPreset and sends
 * it to the product as a preview, so the device follows the sliders live. Saving checks the name
 * against the product's existing stream presets and commits the creation transaction, while going
 * back aborts it. In both cases the screen then returns to the previous one.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomStreamPreset.Viper
{
    public class CustomStreamPresetViperMobileViewModel : MobileProductViewModel
    {
        #region Private Fields
        private float _trebleValue;
        private float _midValue;
        private float _bassValue;
        private string _eqName;
        private bool _isValidEQ;
        private ICommand _saveClickedCommand;
        private ICommand _backClickedCommand;
        #endregion

        #region Protected Properties
        /// <summary>
        /// Set in Start through an as cast, so it is null when a product of another type is passed.
        /// The save, preview and back handlers all dereference it.
        /// </summary>
        protected ViperProduct ViperProduct { get; set; }
        #endregion

        #region Constructors
        public CustomStreamPresetViperMobileViewModel() : base() { }
        #endregion

        #region Private Methods
        async Task SaveClicked()
        {
            try
            {
                // A clash raises RepeatedNameException so that control jumps to the catch, which
                // shows the alert and leaves the screen open without committing anything.
                if (Core.Products.Utilities.IsNameRepeated(ViperProduct.AllStreamPresets, EQName))
                {
                    throw new Core.Utilities.RepeatedNameException()
                    {
                        Title = "Error",
                        Body = $"RepeatedName in StreamPreset: {EQName}."
                    };
                }

                // The preset is built from the current slider values, the same way the preview
                // builds it, plus the typed name.
                var customEQStreamPreset = new AudioPreset(new CustomEQ(TrebleValue, MidValue, BassValue))
                {
                    CustomEQ = { Name = EQName }
                };
                // A new EQ: the product saves it under a key of its own (a key marks one already saved).
                customEQStreamPreset.CustomEQ.NameKey = 0;

                ViperProduct.CommitCustomEQStreamPresetCreationTransaction(customEQStreamPreset);
                NavigateToPreviousScreen();
            }
            catch (Core.Utilities.RepeatedNameException e)
            {
                // Only name clashes are caught here; any other failure from the commit or the
                // navigation escapes the command.
                await MobileNavigation.DisplayAlertAsync(e.Title, e.Body, Localized.OK);
            }
        }

        void PreviewCustomStreamPreset()
        {
            try
            {
                var customEQStreamPreset = new AudioPreset(new CustomEQ(TrebleValue, MidValue, BassValue));
                ViperProduct.PreviewCustomEQStreamPreset(customEQStreamPreset);
            }
            catch (Exception e)
            {
                // Preview errors are only logged, so a failing preview never interrupts slider
                // movement.
                Logger.E($"PreviewCustomEQStreamPreset() caught exception: {e.StackTrace}");
            }
        }

        void BackClicked()
        {
            ViperProduct.AbortCustomEQStreamPresetCreationTransaction();
            NavigateToPreviousScreen();
        }

        /// <summary>
        /// Each assignment goes through its setter. The three slider resets send three previews in
        /// a row, and the empty name sets IsValidEQ to false.
        /// </summary>
        void ResetCustomEQ()
        {
            BassValue = 0.5f;
            MidValue = 0.5f;
            TrebleValue = 0.5f;
            EQName = string.Empty;
        }
        #endregion

        #region Public Methods
        public override async Task Start(Product product)
        {
            ViperProduct = product as ViperProduct;

            // Runs before base.Start, so the previews it triggers go to the ViperProduct just
            // assigned.
            ResetCustomEQ();

            await base.Start(product);
        }
        #endregion

        #region  Public Properties
        public float TrebleValue
        {
            get => _trebleValue;
            set
            {
                _trebleValue = value;
                OnPropertyChanged(nameof(TrebleValue));
                PreviewCustomStreamPreset();
            }
        }
        public float MidValue
        {
            get => _midValue;
            set
            {
                _midValue = value;
                OnPropertyChanged(nameof(MidValue));
                PreviewCustomStreamPreset();
            }
        }
        public float BassValue
        {
            get => _bassValue;
            set
            {
                _bassValue = value;
                OnPropertyChanged(nameof(BassValue));
                PreviewCustomStreamPreset();
            }
        }

        public string EQName
        {
            get => _eqName;
            set
            {
                _eqName = value;
                OnPropertyChanged(nameof(EQName));
                // True for any non-empty name, whitespace included; the check against existing
                // names happens only on save.
                IsValidEQ = !string.IsNullOrEmpty(value);
            }
        }

        public bool IsValidEQ
        {
            get => _isValidEQ;
            set
            {
                _isValidEQ = value;
                OnPropertyChanged(nameof(IsValidEQ));
            }
        }

        /// <summary>
        /// Both commands are created on first access and reused afterwards.
        /// </summary>
        public ICommand SaveClickedCommand => _saveClickedCommand ??= new Command(async () => await SaveClicked());
        public ICommand BackClickedCommand => _backClickedCommand ??= new Command(() => BackClicked());

        #endregion
    }
}
