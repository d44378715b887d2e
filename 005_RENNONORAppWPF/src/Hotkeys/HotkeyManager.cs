/*
 * Registers system-wide hotkeys with Windows and dispatches their presses. All state is static and
 * so is shared by every instance: the list of registered hotkeys, the enabled and tab-open flags,
 * and the callback used while the hotkeys tab is open. The first successful Register creates the
 * list and hooks a ComponentDispatcher thread filter, and later registrations only append to the
 * list. When a WM_HOTKEY message arrives, the filter does nothing if hotkeys are disabled. If the
 * hotkeys tab is open it reports the pressed combination to HotkeyIsUseAction; otherwise it runs
 * the hotkey's own action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;
using Xamarin.Forms;
using RENNONOR.Core.Hotkeys;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Hotkeys.HotkeyManager))]

namespace RENNONOR.App.WPF.Hotkeys
{
    public class HotkeyManager : IHotkey
    {
        #region Fields

        /// <summary>
        /// Hotkeys that Windows accepted, searched by Id when a hotkey message arrives; null until
        /// the first successful Register.
        /// </summary>
        private static List<Hotkey> _listtHotKeyToCalBackProc;

        /// <summary>
        /// Message id that Windows posts when a registered hotkey is pressed.
        /// </summary>
        public const int WM_HOTKEY = 0x0312;

        private static bool _isHotKeysTabOpen;
        private static bool _isHotKeysEnabled;

        #endregion

        #region Properties

        public bool IsHotkeysTabOpen
        {
            get { return _isHotKeysTabOpen; }
            set { _isHotKeysTabOpen = value; }
        }

        public bool IsHotkeysEnabled
        {
            get
            {
                return _isHotKeysEnabled;
            }
            set
            {
                _isHotKeysEnabled = value;
            }
        }

        /// <summary>
        /// Static so that the static message filter can reach the callback without an instance.
        /// </summary>
        private static Action<Tuple<string, List<KeyModifiers>>> _hotkeyIsUseAction { get; set; }
        public Action<Tuple<string, List<KeyModifiers>>> HotkeyIsUseAction
        {
            get
            {
                return _hotkeyIsUseAction;
            }
            set
            {
                _hotkeyIsUseAction = value;
            }
        }

        #endregion

        #region Methods

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vlc);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Returns false without touching Windows when the key string is null or empty or the
        /// modifier list is null or empty. Otherwise it returns the RegisterHotKey result, and only
        /// a successful registration is added to the list.
        /// </summary>
        public bool Register(string stringKey, List<KeyModifiers> keyModifier, Action action)
        {
            if(string.IsNullOrEmpty(stringKey) || keyModifier == null || keyModifier.Count == 0)
                return false;

            var hotkey = new Hotkey(stringKey, keyModifier, action);

            // Converts the WPF Key held by the Hotkey into the Win32 virtual-key code that
            // RegisterHotKey expects.
            int key = KeyInterop.VirtualKeyFromKey(hotkey.Key);

            uint modifier = (uint)keyModifier[0];

            // ORs every modifier into one flag set; for example, Control and Shift become a single
            // value carrying both bits.
            for (int i = 1; i < keyModifier.Count; i++)
            {
                modifier |= (uint)keyModifier[i];
            }

            // With IntPtr.Zero the hotkey belongs to the calling thread rather than to a window,
            // so WM_HOTKEY arrives through that thread's message queue, where the
            // ComponentDispatcher filter sees it.
            var status = RegisterHotKey(IntPtr.Zero, hotkey.Id, modifier, (uint)key);

            if (!status)
                return status;

            if(_listtHotKeyToCalBackProc == null)
            {
                _listtHotKeyToCalBackProc = new List<Hotkey>();

                // The filter is attached only here, when the list is created, so it is never
                // subscribed twice.
                ComponentDispatcher.ThreadFilterMessage += ComponentDispatcherThreadFilterMessage;

                _hotkeyIsUseAction = HotkeyIsUseAction;
            }

            _listtHotKeyToCalBackProc.Add(hotkey);

            return status;
        }

        /// <summary>
        /// Returns true if nothing was ever registered. Returns false if no tracked hotkey has the
        /// Id that Hotkey.GetId computes from the key and modifiers. Otherwise it drops that hotkey
        /// from the list and returns the UnregisterHotKey result.
        /// </summary>
        public bool Unregister(string strkey, List<KeyModifiers> keyModifier)
        {
            if(_listtHotKeyToCalBackProc == null)
                return true;

            int id = Hotkey.GetId(strkey, keyModifier);

            var hotKey = _listtHotKeyToCalBackProc.FirstOrDefault(hk => hk.Id == id);

            if(hotKey != null)
            {
                _listtHotKeyToCalBackProc.Remove(hotKey);

                return UnregisterHotKey(IntPtr.Zero, hotKey.Id);
            }
            return false;
        }

        public void AddMonitorForEventsMatchingMask()
        {
           
        }

        /// <summary>
        /// Sees every message on the thread, and skips any message that is already handled or is
        /// not WM_HOTKEY. The list is not null here, because this filter is attached only after the
        /// list is created.
        /// </summary>
        private static void ComponentDispatcherThreadFilterMessage(ref System.Windows.Interop.MSG msg, ref bool handled)
        {
            if (!handled)
            {
                if (msg.message == WM_HOTKEY)
                {
                    // wParam carries the id that was passed to RegisterHotKey.
                    int messageId = (int)msg.wParam;

                    var hotKey = _listtHotKeyToCalBackProc.FirstOrDefault(hk => hk.Id == messageId);
                   
                    if (hotKey != null)
                    {
                        // When hotkeys are disabled the message is left unhandled, so later
                        // filters still receive it.
                        if (!_isHotKeysEnabled)
                            return;

                        if (_isHotKeysTabOpen)
                        {
                            hotKey.RecreateModifiers();

                            // While the hotkeys tab is open, the hotkey's key string and modifiers
                            // are reported instead of running its action.
                            _hotkeyIsUseAction?.Invoke(Tuple.Create(hotKey.StrKey, hotKey.KeyModifier));
                        }
                        else
                            hotKey.Action?.Invoke();

                        // Marking the message handled makes later filters skip it.
                        handled = true;
                    }
                }
            }
        }

        #endregion
    }
}
