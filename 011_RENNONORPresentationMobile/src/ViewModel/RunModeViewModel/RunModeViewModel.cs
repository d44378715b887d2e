using System.Collections.Generic;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.ShakeToLog;
using RENNONOR.Presentation.Mobile.ViewModel.PresetPicker;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.RunModeViewModel
{
    /// <summary>
    /// Picks the app's run mode from the diagnostics screen. A pick is applied to GlobalState at
    /// once and stored, so the next launch starts in it.
    /// </summary>
    public class RunModeViewModel : PresetPickerViewModel<RUN_MODE>
    {
        /// <summary>
        /// The modes the mobile apps name (RUN_MODE.LocalizedName).
        /// </summary>
        private static readonly List<RUN_MODE> RUN_MODES = new List<RUN_MODE> { RUN_MODE.PRODUCTION, RUN_MODE.STAGING, RUN_MODE.DEVELOPMENT };

        public RunModeViewModel() : base(Localized.RunMode.ToUpper())
        {
        }

        protected override IEnumerable<RUN_MODE> Values => RUN_MODES;

        protected override RUN_MODE Current => GlobalState.Instance.RunMode;

        protected override string NameOf(RUN_MODE mode) => mode.LocalizedName();

        /// <summary>
        /// Sets and stores the mode, then applies to the logger what the app applies at start and
        /// after a load: staging and development trace everything with shake-to-log on; the other
        /// modes use the stored log level and shake-to-log choice.
        /// </summary>
        public override void OnPresetModeChanged(RUN_MODE mode)
        {
            GlobalState.Instance.RunMode = mode;
            _persistentState.StoreRunMode(mode);
            Logger.I($"Run mode: {mode}");

            bool isStagingOrDevelopment = mode.IsStagingOrDevelopmentMode();
            Logger.Instance.Level = isStagingOrDevelopment ? LoggerLevel.TRACE : (_persistentState.GetLogLevel() ?? LoggerLevel.Default);
            Logger.Instance.IsShakeToLogEnabled = isStagingOrDevelopment || (_persistentState.GetIsShakeToLogEnabled() ?? false);
            RENNONORLocator.Instance.Resolve<IShakeToLog>().EnableShakeToLog(Logger.Instance.IsShakeToLogEnabled);
        }
    }
}
