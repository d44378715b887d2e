/*
 * Resends read-only EQ preset selections to the device, then passes the input settings on
 * unchanged. Each mic or Bluetooth basic EQ setting whose EQ is 0 to 3 queues one
 * SetReadOnlyEQPresetOutgoingMessage, keyed by path, and all queued messages are sent together.
 * Each response to one of those messages clears its path, and once none remain the settings go to
 * the output and the task finishes. When nothing is queued, the task finishes at once.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks.NBands
{
    public class VeryfyLoadingReadonlyPresetsTask : IOMessageTask
    {
        /// <summary>
        /// Presets 0 to 3, inclusive, count as read-only.
        /// </summary>
        private const byte MIN_READONLY_EQ = 0;
        private const byte MAX_READONLY_EQ = 3;

        Dictionary<Constants.AUDIO_PATH, OutgoingIOMessage> _messages;
        HashSet<ProductSetting> _readSettings;

        public override int MaxAttempts => 5;

        protected override void StartExecution()
        {
            // Reset at each start. If it stays null, no setting qualified and the task finishes
            // right away.
            _messages = null;

            _readSettings = (HashSet<ProductSetting>)FirstInputMatchingKey("settings");
            foreach(var setting in _readSettings)
            {
                if(setting is MicBasicEQSetting micBasicEQSetting_ && (byte)micBasicEQSetting_.EQ >= MIN_READONLY_EQ && (byte)micBasicEQSetting_.EQ <= MAX_READONLY_EQ)
                {
                    if (_messages == null)
                    {
                        _messages = new Dictionary<Constants.AUDIO_PATH, OutgoingIOMessage>();
                    }

                    // Dictionary.Add throws ArgumentException on a second setting for the same
                    // path, so at most one mic setting is expected.
                    _messages.Add(Constants.AUDIO_PATH.MIC, new SetReadOnlyEQPresetOutgoingMessage(Constants.AUDIO_PATH.MIC, (byte)micBasicEQSetting_.EQ));
                }
                else if (setting is BluetoothBasicEQSetting bluetoothBasicEQSetting_ && (byte)bluetoothBasicEQSetting_.EQ >= MIN_READONLY_EQ && (byte)bluetoothBasicEQSetting_.EQ <= MAX_READONLY_EQ)
                {
                    if (_messages == null)
                    {
                        _messages = new Dictionary<Constants.AUDIO_PATH, OutgoingIOMessage>();
                    }

                    _messages.Add(Constants.AUDIO_PATH.BLUETOOTH, new SetReadOnlyEQPresetOutgoingMessage(Constants.AUDIO_PATH.BLUETOOTH, (byte)bluetoothBasicEQSetting_.EQ));
                }
            }

            if (_messages != null)
            {
                foreach(var pair in _messages)
                {
                    Logger.D($"Sending re-assign message {pair}");
                    
                    SendMessage(pair.Value);
                }
            }
            else
            {
                Output["settings"] = _readSettings;
                OnFinished();
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            // A null or already empty queue finishes the task on any response.
            if (_messages != null)
            {
                if(_messages.Count > 0)
                {
                    if(sentMsg is SetReadOnlyEQPresetOutgoingMessage setMessage_)
                    {
                        _messages.Remove(setMessage_.Path);
                    }

                    // Example: with MIC and BLUETOOTH queued, the MIC response leaves one entry
                    // and the task waits; the BLUETOOTH response empties the queue and finishes
                    // it.
                    if(_messages.Count == 0)
                    {
                        Output["settings"] = _readSettings;
                        OnFinished();
                    }
                }
                else
                {
                    Output["settings"] = _readSettings;
                    OnFinished();
                }
            } else
            {
                Output["settings"] = _readSettings;
                OnFinished();
            }
        }
    }
}
