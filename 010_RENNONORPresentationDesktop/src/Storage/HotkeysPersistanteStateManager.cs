/*
 * Stores and reads the desktop app's hotkey bindings by forwarding every call to the platform
 * implementation of the same interface, obtained from DependencyService when the manager is built.
 * Each binding is a string together with a list of KeyModifiers. Getters return the wrapped
 * instance's value unchanged, and store methods return its nullable bool result unchanged. The
 * DesktopDevice property is mirrored: every set writes both the local field and the wrapped
 * instance, so both report the same device.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.Presentation.Desktop.Storage
{
    public class HotkeysPersistanteStateManager : IHotkeysPersistenteState
    {
        /// <summary>
        /// All hotkey storage lives in this platform implementation; this class keeps no hotkey
        /// state of its own.
        /// </summary>
        private IHotkeysPersistenteState _hotkeysPeristanteStateManger;
        public HotkeysPersistanteStateManager()
        {
            // DependencyService.Get returns null when no implementation is registered, and in that
            // case the next statement throws NullReferenceException.
            _hotkeysPeristanteStateManger = DependencyService.Get<IHotkeysPersistenteState>();
            // Copies DesktopDevice while this object's own property still has its default value;
            // setting DesktopDevice here later is passed on to the wrapped instance by the setter.
            _hotkeysPeristanteStateManger.DesktopDevice = this.DesktopDevice;
        }
        private DesktopDevice _desktopDevice;
        /// <summary>
        /// The getter reads only the local field, so a DesktopDevice changed directly on the
        /// wrapped instance is not seen here.
        /// </summary>
        public DesktopDevice DesktopDevice
        {
            get { return _desktopDevice; }
            set
            {
                _desktopDevice = value;
                _hotkeysPeristanteStateManger.DesktopDevice = value;
            }
        }
        /// <summary>
        /// The returned tuple, null included, comes straight from the wrapped instance; no default
        /// binding is supplied here.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> Get3DAudioHotKey()
        {
           return _hotkeysPeristanteStateManger.Get3DAudioHotKey();
        }

        /// <summary>
        /// The value is passed on without checks, so a null value or an empty modifier list is
        /// handled, or refused, by the wrapped instance.
        /// </summary>
        public bool? StoreDAudioHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreDAudioHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetChatBoostHotKey()
        {
           return _hotkeysPeristanteStateManger.GetChatBoostHotKey();
        }

        public bool? StoreChatBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreChatBoostHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetGameBassBoostHotKey()
        {
           return _hotkeysPeristanteStateManger.GetGameBassBoostHotKey();
        }

        public bool? StoreGameBassBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreGameBassBoostHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetGameDialogLevelHotKey()
        {
           return _hotkeysPeristanteStateManger.GetGameDialogLevelHotKey();
        }

        public bool? StoreGameDialogLevelHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreGameDialogLevelHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetGameSpetializerHotKey()
        {
           return _hotkeysPeristanteStateManger.GetGameSpetializerHotKey();
        }

        public bool? StoreGameSpetializerHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreGameSpetializerHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetGameTrebleBoostHotKey()
        {
           return _hotkeysPeristanteStateManger.GetGameTrebleBoostHotKey();
        }

        public bool? StoreGameTrebleBoostHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreGameTrebleBoostHotKey(value);
        }
        /// <summary>
        /// Each getter below reads from the same wrapped instance its store method writes to, so a
        /// stored binding is visible to every holder of that platform implementation.
        /// </summary>
        public Tuple<string, List<KeyModifiers>> GetMasterMuteHotKey()
        {
           return _hotkeysPeristanteStateManger.GetMasterMuteHotKey();
        }

        public bool? StoreMasterMuteHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreMasterMuteHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetMicMuteHotKey()
        {
           return _hotkeysPeristanteStateManger.GetMicMuteHotKey();
        }

        public bool? StoreMicMuteHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreMicMuteHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetNoiseGateHotKey()
        {
           return _hotkeysPeristanteStateManger.GetNoiseGateHotKey();
        }

        public bool? StoreNoiseGateHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreNoiseGateHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetSuperhumanHearingHotKey()
        {
           return _hotkeysPeristanteStateManger.GetSuperhumanHearingHotKey();
        }

        public bool? StoreSuperhumanHearingHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreSuperhumanHearingHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetVariableMicMonitoringHotKey()
        {
           return _hotkeysPeristanteStateManger.GetVariableMicMonitoringHotKey();
        }

        public bool? StoreVariableMicMonitoringHotKey(Tuple<string, List<KeyModifiers>> value)
        {
            return _hotkeysPeristanteStateManger.StoreVariableMicMonitoringHotKey(value);
        }
        public Tuple<string, List<KeyModifiers>> GetActiveNoiseCancellationHotKey()
        {
           return _hotkeysPeristanteStateManger.GetActiveNoiseCancellationHotKey();
        }

        /// <summary>
        /// Like every store method here, the result is returned as the wrapped instance gives it,
        /// and null, true and false carry whatever meaning that implementation assigns.
        /// </summary>
        public bool? StoreActiveNoiseCancellationHotKey(Tuple<string, List<KeyModifiers>> value)
        {
           return _hotkeysPeristanteStateManger.StoreActiveNoiseCancellationHotKey(value);
        }
    }
}
