/*
 * Gives the app one object that implements every per-headset, analytics, hotkey and rate-app state
 * interface, passing each call on to a separate store taken from the Xamarin.Forms
 * DependencyService. The same object also copies values from the singleton legacy store into those
 * stores. The constructor resolves all the stores and then runs that migration once.
 * CheckIfFirstLaunch runs the migration again, after cleaning the version state, when
 * Xamarin.Essentials VersionTracking reports a first launch for the current version or build.
 * Migration writes a value only where the new store reads it as null or empty, so values already
 * present are left as they are no matter how often it runs. Most forwarders return null when their
 * store was not resolved, so callers must read null as "nothing available" rather than as false or
 * zero.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.Viper;
using Xamarin.Essentials;
using Xamarin.Forms;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// Each interface in the list is served by the field of the same interface type below. The
    /// class adds no storage of its own; apart from the Viper list defaults, it only checks for
    /// null and forwards.
    /// </summary>
    public class PersistentStateManager : IPersistentState, IE800State, IViperState, IS700V1State, IS700V2State,
        IQuick7State, IAirPearlState, ISynBudsState, IAirChattyState, IHaloState, IAnalyticsState, IHotkeysPersistenteState, IRateAppState
    {
        /// <summary>
        /// Each store field is filled once, in the constructor, from DependencyService.Get.
        /// DependencyService returns null when no implementation of that interface is registered,
        /// which is why almost every forwarder and migration step tests its field first.
        /// </summary>
        private IAnalyticsState _analyticsPersistentState = null;
        private IHotkeysPersistenteState _hotkeysPersistentState = null;
        private IE800State _e800PersistentState = null;
        private IViperState _viperPersistentState = null;
        private IS700V1State _s700v1PersistentState = null;
        private IS700V2State _s700v2PersistentState = null;
        private IQuick7State _quick7PersistentState = null;
        private IAirPearlState _airPearlPersistentState = null;
        private ISynBudsState _synBudsPersistentState = null;
        private IAirChattyState _airChattyPersistentState = null;
        private IHaloState _haloPersistentState = null;
        private IRateAppState _rateAppPersistentState = null;
        /// <summary>
        /// The legacy store is the shared Instance. It is read only by the migration steps, and
        /// none of them check it for null.
        /// </summary>
        private LegacyPersistentState _legacyPersistentState = null;

        /// <summary>
        /// Every field is assigned before CleanupLegacyPersistentState is called, because the
        /// migration reads and writes through this class's own forwarders. If it ran earlier, it
        /// would find the fields still null and skip every step.
        /// </summary>
        public PersistentStateManager()
        {
            _analyticsPersistentState = DependencyService.Get<IAnalyticsState>();
            _hotkeysPersistentState = DependencyService.Get<IHotkeysPersistenteState>();
            _e800PersistentState = DependencyService.Get<IE800State>();
            _viperPersistentState = DependencyService.Get<IViperState>();
            _s700v1PersistentState = DependencyService.Get<IS700V1State>();
            _s700v2PersistentState = DependencyService.Get<IS700V2State>();
            _quick7PersistentState = DependencyService.Get<IQuick7State>();
            _airPearlPersistentState = DependencyService.Get<IAirPearlState>();
            _synBudsPersistentState = DependencyService.Get<ISynBudsState>();
            _airChattyPersistentState = DependencyService.Get<IAirChattyState>();
            _haloPersistentState = DependencyService.Get<IHaloState>();
            _rateAppPersistentState = DependencyService.Get<IRateAppState>();
            _legacyPersistentState = LegacyPersistentState.Instance;
            CleanupLegacyPersistentState();
        }


        /// <summary>
        /// Entry point of the migration, called from the constructor and from CheckIfFirstLaunch.
        /// No step reads a value that another step writes, so the order of the steps does not
        /// change the result. Any step whose store is missing is simply skipped.
        /// </summary>
        private void CleanupLegacyPersistentState()
        {
            // Analytics runs first and is skipped when no analytics store was resolved. Every
            // per-headset step below first checks that its own store was resolved.
            if (_analyticsPersistentState != null) IAnalyticsLegacyValidations();
            IViperLegacyValidations();
            IS700V1LegacyValidations();
            IS700V2LegacyValidations();
            IQuick7LegacyValidations();
            IAirPearlLegacyValidations();
            ISynBudsLegacyValidations();
            IAirChattyLegacyValidations();
            IHaloLegacyValidations();
        }


        /// <summary>
        /// The caller guarantees the analytics store is not null. GetIsShakeToLogEnabled and the
        /// Store calls here reach that store without a guard of their own. Apart from the headset,
        /// each value is copied from the legacy store whenever the new getter returns null,
        /// whatever the legacy value happens to be.
        /// </summary>
        private void IAnalyticsLegacyValidations()
        {
            // The headset is copied only when the new value is null or empty and the legacy string
            // has text, so an empty legacy value never replaces anything. For example, an empty
            // new value and a non-empty legacy value cause the legacy string to be stored. A new
            // value that is already set is left untouched.
            if (string.IsNullOrEmpty(GetLastUsedHeadset()) && !string.IsNullOrEmpty(_legacyPersistentState.LastUsedHeadsetString))
            {
                StoreLastUsedHeadset(_legacyPersistentState.LastUsedHeadsetString);
            } 

            // GetLogLevel returns a nullable LoggerLevel. Null means no level has been saved yet,
            // so the legacy level is copied in.
            if (GetLogLevel() == null)
            {
                StoreLogLevel(_legacyPersistentState.LogLevel);
            }

            if (GetIsShakeToLogEnabled() == null)
            {
                StoreIsShakeToLogEnabled(_legacyPersistentState.IsShakeToLogEnabled);
            }

            // This flag goes through the E800 store, not the analytics store. If no E800 store was
            // resolved, the getter returns null and the Store call also returns null without
            // writing anything. The step then does nothing and is attempted again on every later
            // migration run.
            if (GetShowE800AlertDialog() == null)
            {
                StoreShowE800AlertDialog(_legacyPersistentState.ShowE800AlertDialog);
            }

            // The run mode is filled only when none is stored yet. The source depends on the
            // APP_EXECUTION_ENV environment variable.
            if (GetRunMode() == null)
            {
                // Environment.GetEnvironmentVariable returns null when the variable is not set at
                // all. Only in that case is the legacy run mode copied.
                if (Environment.GetEnvironmentVariable("APP_EXECUTION_ENV") == null)
                {
                    StoreRunMode(_legacyPersistentState.RunMode);
                }
                else
                {
                    // If the variable is set to any value, PRODUCTION is stored and the legacy run
                    // mode is ignored.
                    StoreRunMode(RUN_MODE.PRODUCTION);
                }
            }
        }

        /// <summary>
        /// For the three lists, the new value counts as missing when it is null or empty. The
        /// legacy list is copied only when it has at least one entry. For example, if the new game
        /// EQ list is empty and the legacy one holds two items, both are stored. If the new list
        /// holds one item, it stays as it is even when the legacy list holds more.
        /// </summary>
        private void IViperLegacyValidations()
        {
            if (_viperPersistentState != null)
            {
                // The Viper list getters replace a null from the store with an empty list, so in
                // practice the Count == 0 test is the one that decides.
                List<CustomEQ> customEQs = GetViperGameCustomEQs();
                if (customEQs == null || customEQs.Count == 0)
                {
                    if(_legacyPersistentState.ViperGameCustomEQs != null && _legacyPersistentState.ViperGameCustomEQs.Count != 0)
                    {
                        StoreViperGameCustomEQs(_legacyPersistentState.ViperGameCustomEQs);
                    }
                }

                customEQs = GetViperStreamCustomEQs();
                if (customEQs == null || customEQs.Count == 0)
                {
                    if (_legacyPersistentState.ViperStreamCustomEQs != null && _legacyPersistentState.ViperStreamCustomEQs.Count != 0)
                    {
                        StoreViperStreamCustomEQs(_legacyPersistentState.ViperStreamCustomEQs);
                    }
                }

                List<LEDColor> lEDColors = GetViperLedColors();
                if (lEDColors == null || lEDColors.Count == 0)
                {
                    if (_legacyPersistentState.ViperLEDColors != null && _legacyPersistentState.ViperLEDColors.Count != 0)
                    {
                        StoreViperLedColors(_legacyPersistentState.ViperLEDColors);
                    }
                }

                // The four Viper counters (P and X, success and failure) are each copied on their
                // own, whenever their getter returns null.
                if (GetSuccessViperPConnections() == null)
                {
                    StoreSuccessViperPConnections(_legacyPersistentState.SuccessViperPConnections);
                }

                if (GetSuccessViperXConnections() == null)
                {
                    StoreSuccessViperXConnections(_legacyPersistentState.SuccessViperXConnections);
                }

                if (GetUnSuccessViperPConnections() == null)
                {
                    StoreUnSuccessViperPConnections(_legacyPersistentState.UnSuccessViperPConnections);
                }

                if (GetUnSuccessViperXConnections() == null)
                {
                    StoreUnSuccessViperXConnections(_legacyPersistentState.UnSuccessViperXConnections);
                }
            }
        }

        /// <summary>
        /// Only the four S700V1 counters are migrated: success and failure, for the P and X
        /// variants. Each is copied when its getter returns null.
        /// </summary>
        private void IS700V1LegacyValidations()
        {
            if (_s700v1PersistentState != null)
            {
                if (GetSuccessS700V1PConnections() == null)
                {
                    StoreSuccessS700V1PConnections(_legacyPersistentState.SuccessS700V1PConnections);
                }

                if (GetSuccessS700V1XConnections() == null)
                {
                    StoreSuccessS700V1XConnections(_legacyPersistentState.SuccessS700V1XConnections);
                }

                if (GetUnSuccessS700V1PConnections() == null)
                {
                    StoreUnSuccessS700V1PConnections(_legacyPersistentState.UnSuccessS700V1PConnections);
                }

                if (GetUnSuccessS700V1XConnections() == null)
                {
                    StoreUnSuccessS700V1XConnections(_legacyPersistentState.UnSuccessS700V1XConnections);
                }
            }
        }

        /// <summary>
        /// The legacy game custom EQ names fill the S700V2 custom EQ name list, followed by the
        /// four S700V2 counters. The S700V2 custom preset is not touched by the migration.
        /// </summary>
        private void IS700V2LegacyValidations()
        {
            if (_s700v2PersistentState != null)
            {
                // Unlike the Viper list getters, this getter passes a null from the store straight
                // through. Both null and an empty list therefore count as missing.
                List<KeyValuePair<byte, string>> customEQs = GetS700V2CustomEQNames();
                if (customEQs == null || customEQs.Count == 0)
                {
                    if (_legacyPersistentState.S700v2GameCustomEQNames != null && _legacyPersistentState.S700v2GameCustomEQNames.Count != 0)
                    {
                        StoreS700V2CustomEQNames(_legacyPersistentState.S700v2GameCustomEQNames);
                    }
                }

                if (GetSuccessS700V2PConnections() == null)
                {
                    StoreSuccessS700V2PConnections(_legacyPersistentState.SuccessS700V2PConnections);
                }

                if (GetSuccessS700V2XConnections() == null)
                {
                    StoreSuccessS700V2XConnections(_legacyPersistentState.SuccessS700V2XConnections);
                }

                if (GetUnSuccessS700V2PConnections() == null)
                {
                    StoreUnSuccessS700V2PConnections(_legacyPersistentState.UnSuccessS700V2PConnections);
                }

                if (GetUnSuccessS700V2XConnections() == null)
                {
                    StoreUnSuccessS700V2XConnections(_legacyPersistentState.UnSuccessS700V2XConnections);
                }
            }
        }

        /// <summary>
        /// Quick7 keeps separate success and failure counters for the MXP and MPP variants. Each is
        /// copied from the legacy store when its getter returns null.
        /// </summary>
        private void IQuick7LegacyValidations()
        {
            if (_quick7PersistentState != null)
            {
                if (GetSuccessQuick7MXPConnections() == null)
                {
                    StoreSuccessQuick7MXPConnections(_legacyPersistentState.SuccessQuick7MXPConnections);
                }

                if (GetUnSuccessQuick7MXPConnections() == null)
                {
                    StoreUnSuccessQuick7MXPConnections(_legacyPersistentState.UnSuccessQuick7MXPConnections);
                }

                if (GetSuccessQuick7MPPConnections() == null)
                {
                    StoreSuccessQuick7MPPConnections(_legacyPersistentState.SuccessQuick7MPPConnections);
                }

                if (GetUnSuccessQuick7MPPConnections() == null)
                {
                    StoreUnSuccessQuick7MPPConnections(_legacyPersistentState.UnSuccessQuick7MPPConnections);
                }
            }
        }

        /// <summary>
        /// AirPearl has one success counter and one failure counter. Each is filled from the legacy
        /// store only while the new store reports null for it.
        /// </summary>
        private void IAirPearlLegacyValidations()
        {
            if (_airPearlPersistentState != null)
            {
                if (GetSuccessAirPearlConnections() == null)
                {
                    StoreSuccessAirPearlConnections(_legacyPersistentState.SuccessAirPearlConnections);
                }

                if (GetUnSuccessAirPearlConnections() == null)
                {
                    StoreUnSuccessAirPearlConnections(_legacyPersistentState.UnSuccessAirPearlConnections);
                }
            }
        }

        /// <summary>
        /// SynBuds follows the same pattern: two counters, each copied only when its getter returns
        /// null.
        /// </summary>
        private void ISynBudsLegacyValidations()
        {
            if (_synBudsPersistentState != null)
            {
                if (GetSuccessSynBudsConnections() == null)
                {
                    StoreSuccessSynBudsConnections(_legacyPersistentState.SuccessSynBudsConnections);
                }

                if (GetUnSuccessSynBudsConnections() == null)
                {
                    StoreUnSuccessSynBudsConnections(_legacyPersistentState.UnSuccessSynBudsConnections);
                }
            }
        }

        /// <summary>
        /// AirChatty also has two counters, and each is copied only when its new value is null.
        /// </summary>
        private void IAirChattyLegacyValidations()
        {
            if (_airChattyPersistentState != null)
            {
                if (GetSuccessAirChattyConnections() == null)
                {
                    StoreSuccessAirChattyConnections(_legacyPersistentState.SuccessAirChattyConnections);
                }

                if (GetUnSuccessAirChattyConnections() == null)
                {
                    StoreUnSuccessAirChattyConnections(_legacyPersistentState.UnSuccessAirChattyConnections);
                }
            }
        }

        /// <summary>
        /// Halo keeps success and failure counters for the X and P variants, four in all. Each is
        /// filled independently when its getter returns null.
        /// </summary>
        private void IHaloLegacyValidations()
        {
            if (_haloPersistentState != null)
            {
                if (GetSuccessHaloXConnections() == null)
                {
                    StoreSuccessHaloXConnections(_legacyPersistentState.SuccessHaloXConnections);
                }

                if (GetUnSuccessHaloXConnections() == null)
                {
                    StoreUnSuccessHaloXConnections(_legacyPersistentState.UnSuccessHaloXConnections);
                }

                if (GetSuccessHaloPConnections() == null)
                {
                    StoreSuccessHaloPConnections(_legacyPersistentState.SuccessHaloPConnections);
                }

                if (GetUnSuccessHaloPConnections() == null)
                {
                    StoreUnSuccessHaloPConnections(_legacyPersistentState.UnSuccessHaloPConnections);
                }
            }
        }


        #region IAnalyticsState.cs
        /// <summary>
        /// The analytics forwarders below mostly call the store without a null check. Only
        /// GetLastUsedHeadset, GetLogLevel, GetRunMode and StoreDiagnosticsEnabled use the null-conditional operator
        /// and yield null when the analytics store is absent.
        /// </summary>
        public bool? StoreLastUsedHeadset(string headset)
        {
            return _analyticsPersistentState.StoreLastUsedHeadset(headset);
        }

        /// <summary>
        /// Returns null when there is no analytics store. The migration tests this value with
        /// IsNullOrEmpty, so a null value and an empty string are both treated as "no headset
        /// saved".
        /// </summary>
        public string GetLastUsedHeadset()
        {
            return _analyticsPersistentState?.GetLastUsedHeadset();
        }

        public bool? StoreLogLevel(LoggerLevel logLevel)
        {
            return _analyticsPersistentState.StoreLogLevel(logLevel);
        }

        public LoggerLevel? GetLogLevel()
        {
            // A null here means either no store or no saved level. The migration treats both the
            // same way and copies the legacy level.
            return _analyticsPersistentState?.GetLogLevel();
        }

        public bool? StoreIsShakeToLogEnabled(bool isEnabled)
        {
            return _analyticsPersistentState.StoreIsShakeToLogEnabled(isEnabled);
        }

        public bool? GetIsShakeToLogEnabled()
        {
            return _analyticsPersistentState.GetIsShakeToLogEnabled();
        }

        public bool? StoreRunMode(RUN_MODE runMode)
        {
            return _analyticsPersistentState.StoreRunMode(runMode);
        }

        public RUN_MODE? GetRunMode()
        {
            // A null result is what triggers the run-mode branch in IAnalyticsLegacyValidations.
            return _analyticsPersistentState?.GetRunMode();
        }

        public bool? StoreDiagnosticsEnabled(bool isEnabled)
        {
            return _analyticsPersistentState?.StoreDiagnosticsEnabled(isEnabled);
        }

        public bool? GetIsDiagnosticsEnabled()
        {
            return _analyticsPersistentState.GetIsDiagnosticsEnabled();
        }

        public void CleanPersistantStateVersion()
        {
            _analyticsPersistentState.CleanPersistantStateVersion();
        }

        /// <summary>
        /// A new version string or a new build number alone is enough to count as a first launch,
        /// so changing only the build still triggers the cleanup. The version state is cleaned
        /// before the migration runs, so the migration sees the cleaned state and can refill from
        /// the legacy store anything left null or empty. The constructor has already run the
        /// migration once. The second run writes only values that are still missing.
        /// </summary>
        public void CheckIfFirstLaunch()
        {
            if (VersionTracking.IsFirstLaunchForVersion(VersionTracking.CurrentVersion) ||
                VersionTracking.IsFirstLaunchForBuild(VersionTracking.CurrentBuild))
            {
                // The log text puts the build first and the version second. For example, build 42
                // of version 1.2 logs "42-1.2".
                Logger.D($"First time app {VersionTracking.CurrentBuild}-{VersionTracking.CurrentVersion} is launch");
                CleanPersistantStateVersion();
                CleanupLegacyPersistentState();
            }
        }
        #endregion

        #region IHotkeysPersistentState.cs
        /// <summary>
        /// Reads and writes go straight to the hotkeys store. This property is the only hotkeys
        /// member that has no null fallback.
        /// </summary>
        public DesktopDevice DesktopDevice
        {
            get => _hotkeysPersistentState.DesktopDevice;
            set => _hotkeysPersistentState.DesktopDevice = value;
        }

        /// <summary>
        /// Each hotkey is a pair: a key string and a list of modifier keys. Every hotkey Store and
        /// Get method returns null when no hotkeys store was resolved. Callers therefore cannot
        /// tell a missing store from a store that itself returns null.
        /// </summary>
        public bool? StoreDAudioHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreDAudioHotKey(value);
        }

        /// <summary>
        /// Returns null when there is no hotkeys store, and also whenever the store returns null.
        /// Callers must supply their own default binding.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> Get3DAudioHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.Get3DAudioHotKey();
        }

        /// <summary>
        /// The tuple is handed to the store as it is. Nothing here validates or copies the modifier
        /// list.
        /// </summary>
        public bool? StoreChatBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreChatBoostHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetChatBoostHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetChatBoostHotKey();
        }

        /// <summary>
        /// The game bass, dialog, spatializer and treble hotkeys each use their own pair of Store
        /// and Get methods, with the same null fallback.
        /// </summary>
        public bool? StoreGameBassBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreGameBassBoostHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetGameBassBoostHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetGameBassBoostHotKey();
        }

        public bool? StoreGameDialogLevelHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreGameDialogLevelHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetGameDialogLevelHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetGameDialogLevelHotKey();
        }

        public bool? StoreGameSpetializerHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreGameSpetializerHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetGameSpetializerHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetGameSpetializerHotKey();
        }

        public bool? StoreGameTrebleBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreGameTrebleBoostHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetGameTrebleBoostHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetGameTrebleBoostHotKey();
        }

        /// <summary>
        /// The master and mic mute hotkeys, like the ones below, are not part of the legacy
        /// migration. Their values exist only in the hotkeys store.
        /// </summary>
        public bool? StoreMasterMuteHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreMasterMuteHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetMasterMuteHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetMasterMuteHotKey();
        }

        public bool? StoreMicMuteHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreMicMuteHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetMicMuteHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetMicMuteHotKey();
        }

        public bool? StoreNoiseGateHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreNoiseGateHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetNoiseGateHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetNoiseGateHotKey();
        }

        public bool? StoreVariableMicMonitoringHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreVariableMicMonitoringHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetVariableMicMonitoringHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetVariableMicMonitoringHotKey();
        }

        public bool? StoreSuperhumanHearingHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreSuperhumanHearingHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetSuperhumanHearingHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetSuperhumanHearingHotKey();
        }

        /// <summary>
        /// This is the last hotkey pair. It follows the same null-when-no-store rule as all the
        /// others.
        /// </summary>
        public bool? StoreActiveNoiseCancellationHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.StoreActiveNoiseCancellationHotKey(value);
        }

        public Tuple<string, List<KeyModifiers>> GetActiveNoiseCancellationHotKey()
        {
            if (_hotkeysPersistentState == null)
            {
                return null;
            }

            return _hotkeysPersistentState.GetActiveNoiseCancellationHotKey();
        }
        #endregion

        #region IE800State.cs
        /// <summary>
        /// Returns null without writing when no E800 store exists. The analytics migration calls
        /// this to copy the legacy alert flag.
        /// </summary>
        public bool? StoreShowE800AlertDialog(bool showE800AlertDialog)
        {
            if (_e800PersistentState == null)
            {
                return null;
            }

            return _e800PersistentState.StoreShowE800AlertDialog(showE800AlertDialog);
        }

        /// <summary>
        /// A null from this getter, whether from a missing store or a store with no saved flag,
        /// makes the analytics migration copy the legacy value.
        /// </summary>
        public bool? GetShowE800AlertDialog()
        {
            if (_e800PersistentState == null)
            {
                return null;
            }

            return _e800PersistentState.GetShowE800AlertDialog();
        }
        #endregion

        #region IS700V1State.cs
        /// <summary>
        /// The S700V1 counters come in four pairs: success and failure, for the P and X variants.
        /// Each Store takes a plain int, and each Get returns int? that is null when no store was
        /// resolved.
        /// </summary>
        public bool? StoreSuccessS700V1PConnections(int connections)
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.StoreSuccessS700V1PConnections(connections);
        }

        /// <summary>
        /// A null from this getter is what makes the S700V1 migration copy the legacy P success
        /// count.
        /// </summary>
        public int? GetSuccessS700V1PConnections()
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.GetSuccessS700V1PConnections();
        }

        public bool? StoreSuccessS700V1XConnections(int connections)
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.StoreSuccessS700V1XConnections(connections);
        }

        public int? GetSuccessS700V1XConnections()
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.GetSuccessS700V1XConnections();
        }

        public bool? StoreUnSuccessS700V1PConnections(int unsuccess)
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.StoreUnSuccessS700V1PConnections(unsuccess);
        }

        public int? GetUnSuccessS700V1PConnections()
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.GetUnSuccessS700V1PConnections();
        }

        public bool? StoreUnSuccessS700V1XConnections(int unsuccess)
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.StoreUnSuccessS700V1XConnections(unsuccess);
        }

        public int? GetUnSuccessS700V1XConnections()
        {
            if (_s700v1PersistentState == null)
            {
                return null;
            }

            return _s700v1PersistentState.GetUnSuccessS700V1XConnections();
        }

        #endregion

        #region IS700V2State.cs
        /// <summary>
        /// The names are pairs of a byte key and a display name. The migration fills this list from
        /// the legacy game custom EQ names when it is null or empty.
        /// </summary>
        public bool? StoreS700V2CustomEQNames(List<KeyValuePair<byte, string>> names)
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.StoreS700V2CustomEQNames(names);
        }

        public List<KeyValuePair<byte, string>> GetS700V2CustomEQNames()
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.GetS700V2CustomEQNames();
        }

        /// <summary>
        /// Stores a GamePreset reference. This is the only S700V2 value that the migration neither
        /// reads nor writes.
        /// </summary>
        public bool? StoreS700V2CustomPreset(GamePreset customPreset)
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.StoreS700V2CustomPreset(customPreset);
        }

        /// <summary>
        /// Returns null when no S700V2 store exists, and also when the store itself holds no
        /// preset.
        /// </summary>
        public GamePreset GetS700V2CustomPreset()
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.GetS700V2CustomPreset();
        }

        /// <summary>
        /// The four S700V2 counters follow the same pattern as S700V1. The migration fills each one
        /// that reads null.
        /// </summary>
        public bool? StoreSuccessS700V2PConnections(int connections)
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.StoreSuccessS700V2PConnections(connections);
        }

        public int? GetSuccessS700V2PConnections()
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.GetSuccessS700V2PConnections();
        }

        public bool? StoreSuccessS700V2XConnections(int connections)
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.StoreSuccessS700V2XConnections(connections);
        }

        public int? GetSuccessS700V2XConnections()
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.GetSuccessS700V2XConnections();
        }

        public bool? StoreUnSuccessS700V2PConnections(int unsuccess)
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.StoreUnSuccessS700V2PConnections(unsuccess);
        }

        public int? GetUnSuccessS700V2PConnections()
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.GetUnSuccessS700V2PConnections();
        }

        public bool? StoreUnSuccessS700V2XConnections(int unsuccess)
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.StoreUnSuccessS700V2XConnections(unsuccess);
        }

        public int? GetUnSuccessS700V2XConnections()
        {
            if (_s700v2PersistentState == null)
            {
                return null;
            }

            return _s700v2PersistentState.GetUnSuccessS700V2XConnections();
        }
        #endregion

        #region IQuick7State.cs
        /// <summary>
        /// The Quick7 counters are split by variant, MXP and MPP, and each variant has a success
        /// count and a failure count.
        /// </summary>
        public bool? StoreSuccessQuick7MXPConnections(int connections)
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.StoreSuccessQuick7MXPConnections(connections);
        }

        public int? GetSuccessQuick7MXPConnections()
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.GetSuccessQuick7MXPConnections();
        }

        public bool? StoreUnSuccessQuick7MXPConnections(int unsuccess)
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.StoreUnSuccessQuick7MXPConnections(unsuccess);
        }

        public int? GetUnSuccessQuick7MXPConnections()
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.GetUnSuccessQuick7MXPConnections();
        }

        public bool? StoreSuccessQuick7MPPConnections(int connections)
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.StoreSuccessQuick7MPPConnections(connections);
        }

        public int? GetSuccessQuick7MPPConnections()
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.GetSuccessQuick7MPPConnections();
        }

        public bool? StoreUnSuccessQuick7MPPConnections(int unsuccess)
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.StoreUnSuccessQuick7MPPConnections(unsuccess);
        }

        public int? GetUnSuccessQuick7MPPConnections()
        {
            if (_quick7PersistentState == null)
            {
                return null;
            }

            return _quick7PersistentState.GetUnSuccessQuick7MPPConnections();
        }



        #endregion

        #region IViperState.cs
        /// <summary>
        /// Only the Viper list getters replace missing data with empty lists. The Store calls still
        /// return null when no Viper store exists.
        /// </summary>
        public bool? StoreViperGameCustomEQs(List<CustomEQ> list)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreViperGameCustomEQs(list);
        }

        /// <summary>
        /// The Viper lists (game and stream custom EQs, LED colours) read as empty when nothing is
        /// stored or no Viper store is registered.
        /// </summary>
        public List<CustomEQ> GetViperGameCustomEQs()
        {
            if (_viperPersistentState == null)
            {
                return new List<CustomEQ>();
            }

            // The ?? operator also covers a store that returns null. The fallback is a new list
            // created on each call and never stored, so adding items to it saves nothing until
            // StoreViperGameCustomEQs is called.
            return _viperPersistentState.GetViperGameCustomEQs() ?? new List<CustomEQ>();
        }

        public bool? StoreViperStreamCustomEQs(List<CustomEQ> list)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreViperStreamCustomEQs(list);
        }

        public List<CustomEQ> GetViperStreamCustomEQs()
        {
            if (_viperPersistentState == null)
            {
                return new List<CustomEQ>();
            }

            // Uses the same empty-list fallback as the game EQs. Stream and game EQs are kept in
            // separate lists.
            return _viperPersistentState.GetViperStreamCustomEQs() ?? new List<CustomEQ>();
        }

        public bool? StoreViperLedColors(List<LEDColor> list)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreViperLedColors(list);
        }

        public List<LEDColor> GetViperLedColors()
        {
            if (_viperPersistentState == null)
            {
                return new List<LEDColor>();
            }

            // A new empty list is returned whenever there is no store or no saved colours. It is
            // never null, which the migration's Count test relies on.
            return _viperPersistentState.GetViperLedColors() ?? new List<LEDColor>();
        }

        /// <summary>
        /// The Viper counters return null when there is no store. This differs from the lists
        /// above, which return an empty list instead.
        /// </summary>
        public bool? StoreSuccessViperPConnections(int connections)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreSuccessViperPConnections(connections);
        }

        public int? GetSuccessViperPConnections()
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.GetSuccessViperPConnections();
        }

        public bool? StoreSuccessViperXConnections(int conections)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreSuccessViperXConnections(conections);
        }

        public int? GetSuccessViperXConnections()
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.GetSuccessViperXConnections();
        }

        public bool? StoreUnSuccessViperPConnections(int connections)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreUnSuccessViperPConnections(connections);
        }

        public int? GetUnSuccessViperPConnections()
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.GetUnSuccessViperPConnections();
        }

        public bool? StoreUnSuccessViperXConnections(int unsuccess)
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.StoreUnSuccessViperXConnections(unsuccess);
        }

        public int? GetUnSuccessViperXConnections()
        {
            if (_viperPersistentState == null)
            {
                return null;
            }

            return _viperPersistentState.GetUnSuccessViperXConnections();
        }

        #endregion

        #region IAirPearlState.cs
        /// <summary>
        /// AirPearl keeps one success counter and one failure counter. Both return null when no
        /// AirPearl store was resolved.
        /// </summary>
        public bool? StoreSuccessAirPearlConnections(int connections)
        {
            if (_airPearlPersistentState == null)
            {
                return null;
            }

            return _airPearlPersistentState.StoreSuccessAirPearlConnections(connections);
        }

        /// <summary>
        /// A null here makes the migration copy the legacy AirPearl success count.
        /// </summary>
        public int? GetSuccessAirPearlConnections()
        {
            if (_airPearlPersistentState == null)
            {
                return null;
            }

            return _airPearlPersistentState.GetSuccessAirPearlConnections();
        }

        public bool? StoreUnSuccessAirPearlConnections(int unsuccess)
        {
            if (_airPearlPersistentState == null)
            {
                return null;
            }

            return _airPearlPersistentState.StoreUnSuccessAirPearlConnections(unsuccess);
        }

        public int? GetUnSuccessAirPearlConnections()
        {
            if (_airPearlPersistentState == null)
            {
                return null;
            }

            return _airPearlPersistentState.GetUnSuccessAirPearlConnections();
        }
        #endregion

        #region ISynBudsState.cs
        /// <summary>
        /// The SynBuds counters use the same null-when-no-store pattern and are migrated from their
        /// legacy values when they read null.
        /// </summary>
        public bool? StoreSuccessSynBudsConnections(int connections)
        {
            if (_synBudsPersistentState == null)
            {
                return null;
            }

            return _synBudsPersistentState.StoreSuccessSynBudsConnections(connections);
        }

        public int? GetSuccessSynBudsConnections()
        {
            if (_synBudsPersistentState == null)
            {
                return null;
            }

            return _synBudsPersistentState.GetSuccessSynBudsConnections();
        }

        public bool? StoreUnSuccessSynBudsConnections(int unsuccess)
        {
            if (_synBudsPersistentState == null)
            {
                return null;
            }

            return _synBudsPersistentState.StoreUnSuccessSynBudsConnections(unsuccess);
        }

        public int? GetUnSuccessSynBudsConnections()
        {
            if (_synBudsPersistentState == null)
            {
                return null;
            }

            return _synBudsPersistentState.GetUnSuccessSynBudsConnections();
        }

        #endregion

        #region IAirChattyState.cs
        /// <summary>
        /// The two AirChatty counters forward to their store and return null when it is missing.
        /// </summary>
        public bool? StoreSuccessAirChattyConnections(int connections)
        {
            if (_airChattyPersistentState == null)
            {
                return null;
            }

            return _airChattyPersistentState.StoreSuccessAirChattyConnections(connections);
        }

        public int? GetSuccessAirChattyConnections()
        {
            if (_airChattyPersistentState == null)
            {
                return null;
            }

            return _airChattyPersistentState.GetSuccessAirChattyConnections();
        }

        public bool? StoreUnSuccessAirChattyConnections(int unsuccess)
        {
            if (_airChattyPersistentState == null)
            {
                return null;
            }

            return _airChattyPersistentState.StoreUnSuccessAirChattyConnections(unsuccess);
        }

        public int? GetUnSuccessAirChattyConnections()
        {
            if (_airChattyPersistentState == null)
            {
                return null;
            }

            return _airChattyPersistentState.GetUnSuccessAirChattyConnections();
        }

        #endregion

        #region IHaloState.cs
        /// <summary>
        /// Halo counters are grouped X first, then P. Each Store and Get pair is independent of the
        /// others.
        /// </summary>
        public bool? StoreSuccessHaloXConnections(int connections)
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.StoreSuccessHaloXConnections(connections);
        }

        public int? GetSuccessHaloXConnections()
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.GetSuccessHaloXConnections();
        }

        public bool? StoreUnSuccessHaloXConnections(int unsuccess)
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.StoreUnSuccessHaloXConnections(unsuccess);
        }

        public int? GetUnSuccessHaloXConnections()
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.GetUnSuccessHaloXConnections();
        }

        public bool? StoreSuccessHaloPConnections(int connections)
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.StoreSuccessHaloPConnections(connections);
        }

        public int? GetSuccessHaloPConnections()
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.GetSuccessHaloPConnections();
        }

        public bool? StoreUnSuccessHaloPConnections(int unsuccess)
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.StoreUnSuccessHaloPConnections(unsuccess);
        }

        public int? GetUnSuccessHaloPConnections()
        {
            if (_haloPersistentState == null)
            {
                return null;
            }

            return _haloPersistentState.GetUnSuccessHaloPConnections();
        }

        #endregion

        #region IRateAppState.cs
        /// <summary>
        /// The key is passed through unchanged. Which keys the store accepts is decided inside the
        /// store.
        /// </summary>
        public bool? RemoveRatingStatePreference(string key)
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.RemoveRatingStatePreference(key);
        }

        /// <summary>
        /// Null means either no rate-app store or no rating date recorded yet. Callers should treat
        /// both cases as "not rated".
        /// </summary>
        public DateTime? GetDateTimeUserRatedApp()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetDateTimeUserRatedApp();
        }

        /// <summary>
        /// Takes no value. Whatever timestamp is recorded is chosen inside the store.
        /// </summary>
        public bool? StoreDateTimeUserRatedApp()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.StoreDateTimeUserRatedApp();
        }

        /// <summary>
        /// Returns null when there is no store or no feedback date has been saved.
        /// </summary>
        public DateTime? GetDateTimeUserSentImproveFeedback()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetDateTimeUserSentImproveFeedback();
        }

        public bool? StoreDateTimeImproveFeedback()
        {
            return _rateAppPersistentState.StoreDateTimeImproveFeedback();
        }

        /// <summary>
        /// No method here increments the counter. A caller counting app opens must read the value,
        /// add one and store the result, for example reading 4 and storing 5, and must handle null
        /// from a missing store.
        /// </summary>
        public int? GetTimesAppOpened()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetTimesAppOpened();
        }

        /// <summary>
        /// The count is passed through unchanged. No range check is made here.
        /// </summary>
        public bool? StoreTimesAppOpened(int timeOpened)
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.StoreTimesAppOpened(timeOpened);
        }

        public DateTime? GetDateTimeAppWasInstalled()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetDateTimeAppWasInstalled();
        }

        /// <summary>
        /// Like the other no-argument Store calls, this leaves the choice of timestamp to the
        /// store.
        /// </summary>
        public bool? StoreDateTimeAppWasInstalled()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.StoreDateTimeAppWasInstalled();
        }

        /// <summary>
        /// This counter is read and written whole, in the same read-add-store pattern as the
        /// app-open count.
        /// </summary>
        public int? GetNumberCustomEQSave()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetNumberCustomEQSave();
        }

        public bool? StoreNumberCustomEQSave(int count)
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.StoreNumberCustomEQSave(count);
        }

        /// <summary>
        /// The postpone count and the postpone date are separate values. Updating one does not
        /// change the other, so callers keep them in step themselves.
        /// </summary>
        public int? GetNumberPosposeRate()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetNumberPosposeRate();
        }

        public DateTime? GetDateTimePosposeRate()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.GetDateTimePosposeRate();
        }

        public bool? StoreNumberPosposeRate(int count)
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.StoreNumberPosposeRate(count);
        }

        /// <summary>
        /// Records the postpone time inside the store. It returns null, writing nothing, when no
        /// rate-app store was resolved.
        /// </summary>
        public bool? StoreDateTimePosposeRate()
        {
            if (_rateAppPersistentState == null)
            {
                return null;
            }

            return _rateAppPersistentState.StoreDateTimePosposeRate();
        }
        #endregion
    }
}
