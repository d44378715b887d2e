using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.S700v2.Endpoints;
using RENNONOR.Core.Products.S700v2.Listeners;
using RENNONOR.Core.Products.S700v2.Settings;
using RENNONOR.Core.Products.S700v2.Workflows.Quick7MPP;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using static RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.S700v2.Quick7MPP
{
    /// <summary>
    /// The Quick7 MPP receiver (700 Gen 2 MAX for PlayStation): an S700v2 PlayStation headset whose
    /// transmitter runs in PC or console mode, with one remappable encoder and button function per
    /// mode. From firmware 1.0.7 on the headset numbers its TX states and remap slots one higher
    /// (IO_TX_STATE_MPP_107), so the running version is kept (SetRunningFWVersion, called by
    /// LoadMPPWorkflow before the settings are read) and IsFW107 tells the tasks which numbering
    /// applies.
    /// </summary>
    public class QuikMPPRXProduct : S700v2PProduct
    {
        /// <summary>
        /// The first firmware with the shifted numbering.
        /// </summary>
        static readonly Version FW_1_0_7 = new Version { Major = 1, Minor = 0, Release = 7 };

        private Version _runningFWVersion;
        private TXStateSetting _txStateSetting;
        private MPPPCModeRemappableEncoderFunctionSetting _pcModeRemappableEncoderFunctionSetting;
        private MPPConsoleModeRemappableEncoderFunctionSetting _consoleModeRemappableEncoderFunctionSetting;
        private MPPPCModeRemappableButtonFunctionSetting _pcModeRemappableButtonFunctionSetting;
        private MPPConsoleModeRemappableButtonFunctionSetting _consoleModeRemappableButtonFunctionSetting;

        public override USB_PID ProductIdentifier => USB_PID.QUIK7MPP_RX_APP;

        public override string CodeName => PRODUCT_CODE_NAME.QUIK77MPP_RX;
        public override string MarketingName => PRODUCT_MARKETING_NAME.QUIK7MPP_RX;
        public override string ConsoleName => PRODUCT_CONSOLE_NAME.QUIK7MPP;

        /// <summary>
        /// True when the running firmware is 1.0.7 or later; false while it is unknown.
        /// </summary>
        public bool IsFW107 => _runningFWVersion != null && !(_runningFWVersion < FW_1_0_7);

        public IMPPSettingsListener MPPSettingsListener { get; set; }

        /// <summary>
        /// The transmitter state, already mapped to the common numbering.
        /// </summary>
        public TX_STATE TXState => _txStateSetting.State;

        public MPP_REMAPPABLE_ENCODER_FUNCTION PCModeRemappableEncoderFunction
        {
            get => _pcModeRemappableEncoderFunctionSetting.Function;
            set
            {
                if (value != _pcModeRemappableEncoderFunctionSetting.Function)
                {
                    _pcModeRemappableEncoderFunctionSetting = new MPPPCModeRemappableEncoderFunctionSetting(value);
                    ApplySetting(_pcModeRemappableEncoderFunctionSetting);
                }
            }
        }

        public MPP_REMAPPABLE_ENCODER_FUNCTION ConsoleModeRemappableEncoderFunction
        {
            get => _consoleModeRemappableEncoderFunctionSetting.Function;
            set
            {
                if (value != _consoleModeRemappableEncoderFunctionSetting.Function)
                {
                    _consoleModeRemappableEncoderFunctionSetting = new MPPConsoleModeRemappableEncoderFunctionSetting(value);
                    ApplySetting(_consoleModeRemappableEncoderFunctionSetting);
                }
            }
        }

        public MPP_REMAPPABLE_BUTTON_FUNCTION PCModeRemappableButtonFunction
        {
            get => _pcModeRemappableButtonFunctionSetting.Function;
            set
            {
                if (value != _pcModeRemappableButtonFunctionSetting.Function)
                {
                    _pcModeRemappableButtonFunctionSetting = new MPPPCModeRemappableButtonFunctionSetting(value);
                    ApplySetting(_pcModeRemappableButtonFunctionSetting);
                }
            }
        }

        public MPP_REMAPPABLE_BUTTON_FUNCTION ConsoleModeRemappableButtonFunction
        {
            get => _consoleModeRemappableButtonFunctionSetting.Function;
            set
            {
                if (value != _consoleModeRemappableButtonFunctionSetting.Function)
                {
                    _consoleModeRemappableButtonFunctionSetting = new MPPConsoleModeRemappableButtonFunctionSetting(value);
                    ApplySetting(_consoleModeRemappableButtonFunctionSetting);
                }
            }
        }

        /// <summary>
        /// Every encoder function the MPP knows; both modes offer the same ones.
        /// </summary>
        public virtual List<MPP_REMAPPABLE_ENCODER_FUNCTION> AllPCModeRemappableEncoderFunctions =>
            Enum.GetValues(typeof(MPP_REMAPPABLE_ENCODER_FUNCTION)).Cast<MPP_REMAPPABLE_ENCODER_FUNCTION>().ToList();

        public virtual List<MPP_REMAPPABLE_ENCODER_FUNCTION> AllConsoleModeRemappableEncoderFunctions =>
            Enum.GetValues(typeof(MPP_REMAPPABLE_ENCODER_FUNCTION)).Cast<MPP_REMAPPABLE_ENCODER_FUNCTION>().ToList();

        public virtual List<MPP_REMAPPABLE_BUTTON_FUNCTION> AllPCModeRemappableButtonFunctions =>
            Enum.GetValues(typeof(MPP_REMAPPABLE_BUTTON_FUNCTION)).Cast<MPP_REMAPPABLE_BUTTON_FUNCTION>().ToList();

        public virtual List<MPP_REMAPPABLE_BUTTON_FUNCTION> AllConsoleModeRemappableButtonFunctions =>
            Enum.GetValues(typeof(MPP_REMAPPABLE_BUTTON_FUNCTION)).Cast<MPP_REMAPPABLE_BUTTON_FUNCTION>().ToList();

        public QuikMPPRXProduct() : base()
        {
            Logger.T();

            ApplicationEndpoint = new QuikMPPRXApplicationEndpoint();
            BootloaderEndpoint = new QuikMPPRXBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        /// <summary>
        /// Keeps the running firmware version, which decides IsFW107.
        /// </summary>
        public void SetRunningFWVersion(Version version)
        {
            Logger.D($"Running FW version: {version}");
            _runningFWVersion = version;
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new LoadMPPWorkflow(input));
        }

        protected override void PollSettings(PollSettingsWorkflowInput input)
        {
            WorkflowManager.Run(new PollMPPDIAGSettingsWorkflow(input));
        }

        protected override void ApplySetting(ApplySettingWorkflowInput input)
        {
            WorkflowManager.Run(new ApplyMPPSettingWorkflow(input));
        }

        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);

            switch (setting)
            {
                case TXStateSetting txs:
                    _txStateSetting = txs;
                    if (broadcast && MPPSettingsListener != null)
                    {
                        MPPSettingsListener.OnTXStateChanged(txs.State);
                    }
                    break;

                case MPPPCModeRemappableEncoderFunctionSetting pes:
                    _pcModeRemappableEncoderFunctionSetting = pes;
                    if (broadcast && MPPSettingsListener != null)
                    {
                        MPPSettingsListener.OnPCModeRemappableEncoderFunctionChanged(pes.Function);
                    }
                    break;

                case MPPConsoleModeRemappableEncoderFunctionSetting ces:
                    _consoleModeRemappableEncoderFunctionSetting = ces;
                    if (broadcast && MPPSettingsListener != null)
                    {
                        MPPSettingsListener.OnConsoleModeRemappableEncoderFunctionChanged(ces.Function);
                    }
                    break;

                case MPPPCModeRemappableButtonFunctionSetting pbs:
                    _pcModeRemappableButtonFunctionSetting = pbs;
                    if (broadcast && MPPSettingsListener != null)
                    {
                        MPPSettingsListener.OnPCModeRemappableButtonFunctionChanged(pbs.Function);
                    }
                    break;

                case MPPConsoleModeRemappableButtonFunctionSetting cbs:
                    _consoleModeRemappableButtonFunctionSetting = cbs;
                    if (broadcast && MPPSettingsListener != null)
                    {
                        MPPSettingsListener.OnConsoleModeRemappableButtonFunctionChanged(cbs.Function);
                    }
                    break;
            }
        }

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                var settings = base.MockSettings;
                settings.Add(new TXStateSetting(TX_STATE.PC));
                settings.Add(new MPPPCModeRemappableEncoderFunctionSetting(MPP_REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL));
                settings.Add(new MPPConsoleModeRemappableEncoderFunctionSetting(MPP_REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL));
                settings.Add(new MPPPCModeRemappableButtonFunctionSetting(MPP_REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE));
                settings.Add(new MPPConsoleModeRemappableButtonFunctionSetting(MPP_REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE));
                return settings;
            }
        }

    }
}
