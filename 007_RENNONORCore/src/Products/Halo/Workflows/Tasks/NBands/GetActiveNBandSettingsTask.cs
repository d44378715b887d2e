using System.Collections.Generic;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands
{
    /// <summary>
    /// Completes the N-band EQ of a load: for each path whose saved presets the child
    /// GetNBandSettingsTask read ("nbandGameSettings", "nbandMicSettings",
    /// "nbandBluetoothSettings"), asks for the active curve, one path at a time, and outputs the
    /// path's setting (active curve + saved presets) in the set under "nbandSettings". A path
    /// without saved presets (the game path while the TX radiates IR) is left out.
    /// </summary>
    public class GetActiveNBandSettingsTask : IOMessageTask
    {
        public const string KEY_NBAND_SETTINGS = "nbandSettings";

        private List<AUDIO_PATH> _pendingPaths;
        private Dictionary<AUDIO_PATH, Dictionary<int, AdvancedEQ>> _savedEQs;
        private HashSet<ProductSetting> _settings;

        public override int MaxAttempts => 3;

        protected override double TimeoutInterval => 15000;

        protected override void StartExecution()
        {
            Logger.T();

            _savedEQs = new Dictionary<AUDIO_PATH, Dictionary<int, AdvancedEQ>>();
            _pendingPaths = new List<AUDIO_PATH>();
            _settings = new HashSet<ProductSetting>();

            AddSavedEQs(AUDIO_PATH.GAME, WORKFLOW_KEY.NBAND_GAME_SETTINGS);
            AddSavedEQs(AUDIO_PATH.MIC, WORKFLOW_KEY.NBAND_MIC_SETTINGS);
            AddSavedEQs(AUDIO_PATH.BLUETOOTH, WORKFLOW_KEY.NBAND_BLUETOOTH_SETTINGS);

            SendNextMessage();
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);

            if (receivedMsg is GetActiveNBandEQValuesIncomingMessage activeMsg && sentMsg is GetActiveNBandEQValuesOutgoingMessage sentActiveMsg)
            {
                // The path of the request decides the setting, so the reply's own path byte is not
                // trusted to pick it.
                var path = sentActiveMsg.Path;
                _settings.Add(NBandSetting(path, NBandEQSetting.Equalizer(activeMsg), _savedEQs[path]));
                _pendingPaths.Remove(path);
                SendNextMessage();
            }
        }

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            if (err != null && err.Code == Error.CODE.BAD_IO_MISMATCHED_RESPOND)
            {
                Logger.D($"Resending message: {sentMsg} with error {err.Code}");
                SendMessage(sentMsg);
            }
            else
            {
                base.OnMessageFailed(sentMsg, err);
            }
        }

        private void AddSavedEQs(AUDIO_PATH path, string key)
        {
            Dictionary<int, GetNBandEQPresetIncomingMessage> presetMessages = FirstInputMatchingKey(key);
            if (presetMessages != null && presetMessages.Count > 0)
            {
                _savedEQs[path] = Utilities.TransformIntoAdvancedEQ(presetMessages);
                _pendingPaths.Add(path);
            }
        }

        private void SendNextMessage()
        {
            if (_pendingPaths.Count > 0)
            {
                SendMessage(new GetActiveNBandEQValuesOutgoingMessage(_pendingPaths[0]));
            }
            else
            {
                Output[KEY_NBAND_SETTINGS] = _settings;
                OnFinished();
            }
        }

        private static NBandEQSetting NBandSetting(AUDIO_PATH path, AdvancedEQ active, Dictionary<int, AdvancedEQ> saved)
        {
            switch (path)
            {
                case AUDIO_PATH.MIC:
                    return new MicNBandEQSetting(active, saved);
                case AUDIO_PATH.BLUETOOTH:
                    return new BluetoothNBandEQSetting(active, saved);
                default:
                    return new GameNBandEQSetting(active, saved);
            }
        }
    }
}
