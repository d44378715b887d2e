/*
 * Reads back only the console radio link state and uses it to classify an error given in the
 * input. OnResponseReceived reports progress, keeps a single ConsoleRadioLinkActiveSetting in
 * Output under KEY_VERIFICATION_SETTINGS and calls OnFinished. OnFinished is overridden so that
 * every path ends in a terminal OnFailed. If the input error is HALO_RX_NOT_RESPONDING and the
 * stored link setting is inactive, the task reports HALO_RX_NOT_CONNECTED instead. Otherwise it
 * reports the input error, or an UNKNOWN error when the input has none.
 */
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.Settings;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    public class GetSettingsVerificationTask : GetDIAGSettingsTask
    {
        public GetSettingsVerificationTask()
        {
            GetSettingsOutgoingMessage = new GetSettingsOutgoingMessage(false);
        }

        public override int MaxAttempts
        {
            // One attempt only, with no retries.
            get { return 1; }
        }

        protected override void OnFinished()
        {
            Logger.D("GetSettingsVerificationTask.OnFinished");

            // Every branch below fails terminally, so this task never completes successfully
            // through OnFinished.
            if (InputContainsKey(CommonKeys.KEY_ERROR))
            {
                Error error = (Error) FirstInputMatchingKey(CommonKeys.KEY_ERROR);

                if (error.Code == Error.CODE.HALO_RX_NOT_RESPONDING)
                {
                    // The key is present only after OnResponseReceived has stored a reply. Without
                    // it, the input error is passed on unchanged.
                    if (Output.ContainsKey(CommonKeys.KEY_VERIFICATION_SETTINGS))
                    {
                        var verificationSettings =
                            (HashSet<ProductSetting>) Output[CommonKeys.KEY_VERIFICATION_SETTINGS];

                        ProductSetting consoleRadioLinkSetting = verificationSettings.FirstOrDefault(setting =>
                            setting is ConsoleRadioLinkActiveSetting);

                        if (consoleRadioLinkSetting != null)
                        {
                            ConsoleRadioLinkActiveSetting linkSetting =
                                consoleRadioLinkSetting as ConsoleRadioLinkActiveSetting;
                            
                            if (linkSetting != null)
                            {
                                // An inactive link with a silent RX gets its own error code, whose
                                // message calls for a TX reset.
                                if (!linkSetting.Active)
                                {
                                    OnFailed(new Error(GetType().Name,
                                        Error.CODE.HALO_RX_NOT_CONNECTED,
                                        "Halo RX is not responding, we need to reset TX"
                                    ), true);
                                    return;
                                }
                            }
                        }
                    }
                }

                OnFailed(error, true);
            }
            else
            {
                OnFailed(new Error(GetType().Name, Error.CODE.UNKNOWN, "Unknown issue"), true);
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D("receivedMsg: " + receivedMsg.GetType().Name);

            GetSettingsIncomingMessage typedMessage = receivedMsg as GetSettingsIncomingMessage;

            // Progress is set to 0.75 before parsing. This class reports no other progress value.
            OnProgress(0.75f, null);

            HashSet<ProductSetting> readbackSettings = Settings(typedMessage);

            Logger.D("Settings:");
            foreach (var setting in readbackSettings)
            {
                Logger.D($"\t{setting}");
            }

            Output[CommonKeys.KEY_VERIFICATION_SETTINGS] = readbackSettings;

            OnFinished();
        }

        /// <summary>
        /// Decodes only the console radio link flag, the single value OnFinished inspects.
        /// </summary>
        protected override HashSet<ProductSetting> Settings(Products.IOMessages.DIAG.GetSettingsIncomingMessage msg)
        {
            GetSettingsIncomingMessage typedMessage = (GetSettingsIncomingMessage) msg;

            return new HashSet<ProductSetting>()
            {
                new ConsoleRadioLinkActiveSetting(typedMessage.ConsoleRadioLinkActive)
            };
        }
    }
}
