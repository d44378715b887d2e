/*
 * Models the transmitter side of the Longbow headset. Besides its identifiers, endpoints and
 * workflows, it keeps the latest RX connection, battery, mic boom and auto shutoff settings and
 * reacts to device event messages. Event messages from the application endpoint become settings or
 * product events in OnEventMessageReceived. Settings pass through OnSettingUpdated, which calls
 * the base class first, caches the setting by type and, when broadcast is true, tells
 * LongbowSettingsListener. The AutoShutoffTime setter also drives a looping sound that plays while
 * auto shutoff is disabled, and Load and RestoreDefaults start workflows whose results return
 * through OnWorkflowFinished.
 */
using System.Collections.Generic;

using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Atlas.Listeners;
using RENNONOR.Core.Products.Atlas.Settings;
using RENNONOR.Core.Products.Endpoints;
using RENNONOR.Core.Products.Events;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas
{
    public class LongbowTXProduct : AtlasProduct
    {
        /// <summary>
        /// Resource name handed to the interval player's Init when the player is first created.
        /// </summary>
        private const string AUTO_SHUTOFF_DISABLE_FILE = "1hztone";

        /// <summary>
        /// Interval value passed to the player's Start each time auto shutoff is switched to
        /// DISABLED.
        /// </summary>
        private const int AUTO_SHUTOFF_PLAY_INTERVAL = 530000;

        /// <summary>
        /// The four cached settings are null until OnSettingUpdated first receives one of their
        /// type, and the public getters fall back to false or null until then.
        /// </summary>
        private RXConnectionStatusSetting _rxConnectionStatusSetting;

        private BatteryInfoSetting _batteryInfoSetting;

        private MicBoomAttachmentStateSetting _micBoomAttachmentStateSetting;

        private AutoShutoffTimeSetting _autoShutoffTimeSetting;

        /// <summary>
        /// Created on the first switch to DISABLED and kept for later switches, so Init runs only
        /// once per product instance.
        /// </summary>
        private IIntervalAudioPlayer _autoShutoffIntervalPlayer;

        public bool IsRXConnected
        {
            get
            {
                return _rxConnectionStatusSetting is not null && _rxConnectionStatusSetting.IsRXConnected;
            }
        }

        public BatteryInfo BatteryInfo
        {
            get
            {
                if (_batteryInfoSetting is not null)
                    return _batteryInfoSetting.Info;

                return null;
            }
        }

        public bool IsMicBoomAttached
        {
            get
            {
                return _micBoomAttachmentStateSetting is not null && _micBoomAttachmentStateSetting.IsAttached;
            }
        }

        public AUTO_SHUTOFF_TIME? AutoShutoffTime
        {
            get
            {
                if (_autoShutoffTimeSetting != null)
                    return _autoShutoffTimeSetting.Time;

                return null;
            }
            set
            {
                // A new setting is built only when none is cached or the time differs, so
                // assigning the current value again neither replaces it nor restarts the sound.
                // Example: with ONE_HOUR cached, setting DISABLED starts the sound, and setting
                // DISABLED again does nothing. This path updates the cache and the sound only and
                // makes no listener call.
                if (_autoShutoffTimeSetting == null || _autoShutoffTimeSetting?.Time != value)
                {
                    _autoShutoffTimeSetting = new AutoShutoffTimeSetting(value.Value);
                    PlayAutoShutOffSound(_autoShutoffTimeSetting.Time);
                }
            }
        }

        /// <summary>
        /// Virtual so a derived product can offer other choices; MockSettings picks its random auto
        /// shutoff time from this list.
        /// </summary>
        public virtual List<AUTO_SHUTOFF_TIME> AllAutoShutoffTimes
        {
            get
            {
                // A fresh list is built on each read, as in the two option lists below, so callers
                // may change it without affecting later reads.
                return new List<AUTO_SHUTOFF_TIME>
                {
                    AUTO_SHUTOFF_TIME.ONE_HOUR,
                    AUTO_SHUTOFF_TIME.DISABLED,
                };
            }
        }

        public List<REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions
        {
            get
            {
                return new List<REMAPPABLE_ENCODER_FUNCTION>
                {
                    REMAPPABLE_ENCODER_FUNCTION.NONE,
                    REMAPPABLE_ENCODER_FUNCTION.GAME_AUDIO_VOLUME,
                    REMAPPABLE_ENCODER_FUNCTION.CHAT_AUDIO_VOLUME,
                    REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_VOLUME,
                    REMAPPABLE_ENCODER_FUNCTION.MIC_INPUT_VOLUME,
                    REMAPPABLE_ENCODER_FUNCTION.GAME_EQUALIZER,
                    REMAPPABLE_ENCODER_FUNCTION.GAME_DYNAMIC_RANGE_COMPRESSION,
                    REMAPPABLE_ENCODER_FUNCTION.SIDETONE_VOLUME,
                };
            }
        }

        public List<REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions
        {
            get
            {
                return new List<REMAPPABLE_BUTTON_FUNCTION>
                {
                    REMAPPABLE_BUTTON_FUNCTION.NONE,
                    REMAPPABLE_BUTTON_FUNCTION.EQ_PROFILE,
                    REMAPPABLE_BUTTON_FUNCTION.GAME_VOLUME,
                    REMAPPABLE_BUTTON_FUNCTION.GAME_MUTE,
                    REMAPPABLE_BUTTON_FUNCTION.GAME_GAIN,
                    REMAPPABLE_BUTTON_FUNCTION.CHAT_VOLUME,
                    REMAPPABLE_BUTTON_FUNCTION.CHAT_MUTE,
                    REMAPPABLE_BUTTON_FUNCTION.MIC_MUTE,
                    REMAPPABLE_BUTTON_FUNCTION.MIC_GAIN,
                    REMAPPABLE_BUTTON_FUNCTION.NEXT_PROFILE,
                };
            }
        }

        /// <summary>
        /// Receives TX-specific change notifications from OnSettingUpdated, and only for settings
        /// updated with broadcast set.
        /// </summary>
        public ILongbowSettingsListener LongbowSettingsListener { get; set; }

        public override USB_PID ProductIdentifier
        {
            get
            {
                return USB_PID.LONGBOW_TX_APP;
            }
        }

        public override string CodeName
        {
            get
            {
                return "Longbow TX";
            }
        }

        public override string MarketingName
        {
            get
            {
                return "Elite Atlas Aero HS";
            }
        }

        public override string ConsoleName
        {
            get
            {
                return "N/A";
            }
        }

        protected override HashSet<ProductSetting> MockSettings
        {
            get
            {
                // Starts from the base class's mock set and adds one of each setting this class
                // caches, with the RX connected and the mic boom attached.
                var set = base.MockSettings;
                set.Add(new RXConnectionStatusSetting(true));
                // The upper bound of the random battery level is itself drawn at random between 0
                // and 5.
                set.Add(new BatteryInfoSetting(Core.Utilities.Utilities.Random((byte)0, Core.Utilities.Utilities.Random((byte)0, (byte)5))));
                // AllAutoShutoffTimes builds a new list on each read, so one list is built here
                // for the count and another for the lookup.
                set.Add(new AutoShutoffTimeSetting(AllAutoShutoffTimes[Core.Utilities.Utilities.Random(0, AllAutoShutoffTimes.Count)]));
                set.Add(new MicBoomAttachmentStateSetting(true));
                return set;
            }
        }

        /// <summary>
        /// Both endpoints must be assigned before RegisterEndpointActionHandlers runs.
        /// </summary>
        public LongbowTXProduct()
        {
            Logger.T();

            ApplicationEndpoint = new Endpoints.LongbowTXApplicationEndpoint();
            BootloaderEndpoint = new Endpoints.LongbowTXBootloaderEndpoint();

            RegisterEndpointActionHandlers();
        }

        protected override void Load(LoadProductWorkflowInput input)
        {
            WorkflowManager.Run(new Workflows.LoadLongbowWorkflow(input));
        }

        /// <summary>
        /// Only the application endpoint gets these four prototypes, and they are exactly the
        /// message types OnEventMessageReceived switches on.
        /// </summary>
        protected override void RegisterEndpointEventMessageClasses()
        {
            ApplicationEndpoint.RegisterEventMessages(new List<EventIOMessage>
            {
                new IOMessages.DIAG.RXConnectionStatusAndBatteryLevelEventMessage(),
                new IOMessages.DIAG.MicBoomAttachmentStateEventMessage(),
                new IOMessages.DIAG.RemappableButtonPressedEventMessage(),
                new IOMessages.DIAG.RemappableEncoderRolledEventEventMessage(),
            });
        }

        protected override void RestoreDefaults(RestoreDefaultsWorkflowInput input)
        {
            WorkflowManager.Run(new Workflows.RestoreLongbowDefaultsWorkflow(input));
        }

        /// <summary>
        /// The base class sees every setting first. Only the four types below are cached here, and
        /// other types pass through unchanged. With broadcast false, the cache is updated without
        /// any listener call.
        /// </summary>
        protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
        {
            base.OnSettingUpdated(setting, broadcast);
            Logger.D($"settings: {setting}, broadcast: {broadcast}");

            switch (setting)
            {
                case RXConnectionStatusSetting rfConnectionState:
                    _rxConnectionStatusSetting = rfConnectionState;

                    if (broadcast && SettingsListener != null)
                        LongbowSettingsListener.OnRXConnectionStateChanged(rfConnectionState.IsRXConnected);
                    break;

                case BatteryInfoSetting batteryLevel:
                    _batteryInfoSetting = batteryLevel;

                    if (broadcast && SettingsListener != null)
                        LongbowSettingsListener.OnBatteryInfoChanged(batteryLevel.Info);
                    break;

                case MicBoomAttachmentStateSetting micBoomAttachmentState:
                    _micBoomAttachmentStateSetting = micBoomAttachmentState;

                    if (broadcast && SettingsListener != null)
                        LongbowSettingsListener.OnMicBoomAttachmentStateChanged(micBoomAttachmentState.IsAttached);
                    break;

                case AutoShutoffTimeSetting autoShutoffTimeSetting:
                    _autoShutoffTimeSetting = autoShutoffTimeSetting;

                    if (broadcast && SettingsListener != null)
                        LongbowSettingsListener.OnAutoShutoffTimeChanged(autoShutoffTimeSetting.Time);
                    break;
            }
        }

        /// <summary>
        /// Product events are only logged here, so button presses and encoder rolls end at this
        /// method.
        /// </summary>
        protected override void OnEventOccurred(ProductEvent anEvent)
        {
            Logger.I($"anEvent: {anEvent}");
        }

        protected override void OnEventMessageReceived(ProductEndpoint endpoint, EventIOMessage eventMsg)
        {
            Logger.I($"endpoint: {endpoint}, eventMsg: {eventMsg}");

            // Exceptions from building settings or from listener calls are caught and logged, so
            // they do not reach the endpoint that delivered the message.
            try
            {
                switch (eventMsg)
                {
                    case IOMessages.DIAG.RXConnectionStatusAndBatteryLevelEventMessage rfConnectionStateAndBatteryLevel:
                        {
                            // One message type carries two reports. The RX_CONNECTION_STATUS
                            // variant updates only the connection state. Any other variant is read
                            // as a battery report that also implies the RX is connected, so two
                            // broadcasts follow: connected first, then the battery level.
                            switch (rfConnectionStateAndBatteryLevel.Variant)
                            {
                                case IOMessages.DIAG.RXConnectionStatusAndBatteryLevelEventMessage.VARIANT.RX_CONNECTION_STATUS:
                                    {
                                        var rfConnectionStatusSetting = new RXConnectionStatusSetting(rfConnectionStateAndBatteryLevel.IsRXConnected);
                                        OnSettingUpdated(rfConnectionStatusSetting, true);
                                        break;
                                    }
                                default:
                                    {
                                        var rfConnectionStatusSetting = new RXConnectionStatusSetting(true);
                                        OnSettingUpdated(rfConnectionStatusSetting, true);

                                        var batteryInfoSetting = new BatteryInfoSetting(rfConnectionStateAndBatteryLevel.BatteryLevel);
                                        OnSettingUpdated(batteryInfoSetting, true);
                                        break;
                                    }
                            }
                            break;
                        }

                    case IOMessages.DIAG.MicBoomAttachmentStateEventMessage micBoomAttachmentState:
                        {
                            var micBoomAttachmentStateSetting = new MicBoomAttachmentStateSetting(micBoomAttachmentState.IsAttached);
                            OnSettingUpdated(micBoomAttachmentStateSetting, true);
                            break;
                        }

                    case IOMessages.DIAG.RemappableButtonPressedEventMessage remappableButtonPressed:
                        {
                            // The resulting event carries nothing from the message.
                            var remappableButtonPressedEvent = new Events.RemappableButtonPressedEvent();
                            OnEventOccurred(remappableButtonPressedEvent);
                            break;
                        }

                    case IOMessages.DIAG.RemappableEncoderRolledEventEventMessage remappableEncoderRolled:
                        {
                            // Only the roll direction is passed on to the event.
                            var remappableEncoderRolledEvent = new Events.RemappableEncoderRolledEvent(remappableEncoderRolled.Direction);
                            OnEventOccurred(remappableEncoderRolledEvent);
                            break;
                        }
                    // Message types other than the four above are logged as a warning and dropped.
                    default:
                        Logger.W($"Unrecognized event message: {eventMsg}");
                        break;
                }
            }
            catch (System.Exception e)
            {
                Logger.E($"exception: {e}");
            }
        }

        /// <summary>
        /// Results are handled only when the output's Product is this instance; load and restore
        /// outputs for another product are dropped instead of going to base. ForUpdateRetry is read
        /// from the workflow's input.
        /// </summary>
        protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
        {
            Logger.I($"workflow: {workflow.GetType().Name}, output: {output}");

            if (workflow is Workflows.LoadLongbowWorkflow load)
            {
                LoadProductWorkflowOutput loadOutput = output as LoadProductWorkflowOutput;
                if (loadOutput.Product == this)
                {
                    LoadProductWorkflowInput input = load.Input as LoadProductWorkflowInput;
                    OnLoaded(loadOutput.Settings, loadOutput.RunningFWVersion, loadOutput.LatestFWVersion, loadOutput.FWReleasePriority, loadOutput.FWReleaseNotes, input.ForUpdateRetry);
                }
            }
            else if (workflow is Workflows.RestoreLongbowDefaultsWorkflow)
            {
                RestoreDefaultsWorkflowOutput defaultsOutput = output as RestoreDefaultsWorkflowOutput;
                if (defaultsOutput.Product == this)
                    OnRestoreDefaultsCompleted(defaultsOutput.Settings);
            }
            else
            {
                base.OnWorkflowFinished(workflow, output);
            }
        }

        /// <summary>
        /// DISABLED starts the looping sound, creating and initialising the player on first use.
        /// Any other time stops it, and the null-conditional Stop does nothing if no player was
        /// ever created.
        /// </summary>
        private void PlayAutoShutOffSound(AUTO_SHUTOFF_TIME time)
        {
            if (time == AUTO_SHUTOFF_TIME.DISABLED)
            {
                if (_autoShutoffIntervalPlayer == null)
                {
                    // NewInstance asks DependencyService for a fresh platform implementation
                    // rather than its shared one, so this player belongs to this product alone.
                    _autoShutoffIntervalPlayer = Xamarin.Forms.DependencyService.Get<IIntervalAudioPlayer>(Xamarin.Forms.DependencyFetchTarget.NewInstance);
                    _autoShutoffIntervalPlayer.Init(AUTO_SHUTOFF_DISABLE_FILE);
                }
                // Start runs on every switch to DISABLED, not only on the first one.
                _autoShutoffIntervalPlayer?.Start(AUTO_SHUTOFF_PLAY_INTERVAL, true);
            }
            else
            {
                _autoShutoffIntervalPlayer?.Stop();
            }
        }
    }
}
