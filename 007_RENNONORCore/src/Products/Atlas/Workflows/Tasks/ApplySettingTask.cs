using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Atlas.IOMessages.DIAG;
using RENNONOR.Core.Products.Atlas.Settings;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Atlas.Workflows.Tasks
{
    /// <summary>
    /// Applies a single setting, over DIAG (finished by the response) or Windows audio.
    /// </summary>
    public class ApplySettingTask : RENNONOR.Core.Products.Workflows.Tasks.IOMessageTask
    {
        /// <summary>
        /// Applies the "setting" input: the mic monitor and SHH switches go to the headset as their
        /// Atlas DIAG messages (the response finishes the task); the headset's Windows audio levels
        /// and mutes (those GetAllWin32AudioSettingsTask reads) go through IWin32AudioManager. Any
        /// other setting (the MaxxAudio ones) has no way to the headset and fails the task at once.
        /// </summary>
        protected override void StartExecution()
        {
            var setting = (Products.Settings.ProductSetting)FirstInputMatchingKey("setting");
            Logger.D($"setting: {setting}");

            OutgoingIOMessage message = DIAGMessageForSetting(setting);
            if (message != null)
            {
                // A message that can't be sent fails the task in SendMessage.
                SendMessage(message);
                return;
            }

            bool? applied = ApplyWin32AudioSetting(setting);
            if (applied == true)
            {
                this.OnProgress(1.0f);
                this.OnFinished();
            }
            else if (applied == false)
            {
                this.OnFailed(new Error(GetType().Name, Error.CODE.DEVICE, $"The Windows audio device did not take the setting: {setting}."));
            }
            else
            {
                this.OnFailed(new Error(GetType().Name, Error.CODE.GENERIC, $"No way to apply the setting: {setting}."), true);
            }
        }

        static OutgoingIOMessage DIAGMessageForSetting(Products.Settings.ProductSetting setting)
        {
            switch (setting)
            {
                case MicMonitoringEnabledSetting micMonitoring:
                    return new SetMicMonitorEnabledOutgoingMessage(micMonitoring.Enabled);
                case SHHEnabledSetting shh:
                    return new SetSHHEnabledOutgoingMessage(shh.Enabled);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Whether the Windows audio device took the setting; null when it is not one of its
        /// settings.
        /// </summary>
        static bool? ApplyWin32AudioSetting(Products.Settings.ProductSetting setting)
        {
            var win32Audio = DependencyService.Get<IWin32AudioManager>();
            switch (setting)
            {
                case MasterVolumeLevelSetting masterVolume:
                    return win32Audio.SetPlaybackVolume((float)masterVolume.SerializedLevel);
                case MasterVolumeMuteEnabledSetting masterMute:
                    return win32Audio.SetPlaybackMuted(masterMute.Enabled);
                case MicVolumeLevelSetting micVolume:
                    return win32Audio.SetMicVolume((float)micVolume.SerializedLevel);
                case MicMuteEnabledSetting micMute:
                    return win32Audio.SetMicMuted(micMute.Enabled);
                case MicMonitoringLevelSetting micMonitoringLevel:
                    return win32Audio.SetSidetoneVolume((float)micMonitoringLevel.SerializedLevel);
                default:
                    return null;
            }
        }

        protected override bool CancelExecution()
        {
            return false;
        }

        /// <summary>
        /// The first response of any type finishes the task at full progress, and its content is
        /// never checked.
        /// </summary>
        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);
            this.OnProgress(1.0f);
            this.OnFinished();            
        }

        /// <summary>
        /// A message failure fails the whole task with the error passed through unchanged.
        /// </summary>
        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            Logger.E($"sentMsg: {sentMsg.GetType().Name}, error: {err}");
            this.OnFailed(err);
        }
    }
}
