using System.Collections.Generic;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.ViewModel.PresetPicker;

namespace RENNONOR.Presentation.Mobile.ViewModel.LogLevelViewModel
{
    /// <summary>
    /// Picks the logger's level from the diagnostics screen. A pick is applied to the logger at
    /// once and stored, so later launches and loads use it too.
    /// </summary>
    public class LogLevelViewModel : PresetPickerViewModel<LoggerLevel>
    {
        public LogLevelViewModel() : base(Localized.LogLevel.ToUpper())
        {
        }

        protected override IEnumerable<LoggerLevel> Values => Logger.AllLogLevels;

        protected override LoggerLevel Current => Logger.Instance.Level;

        protected override string NameOf(LoggerLevel level) => Logger.String(level);

        public override void OnPresetModeChanged(LoggerLevel mode)
        {
            Logger.Instance.Level = mode;
            _persistentState.StoreLogLevel(mode);
            Logger.I($"Log level: {Logger.String(mode)}");
        }
    }
}
