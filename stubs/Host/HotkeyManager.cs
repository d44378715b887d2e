// Stand-in for 005's Hotkeys/HotkeyManager (IHotkey): Windows' global hotkeys (user32 RegisterHotKey and the
// WM_HOTKEY message the WPF dispatcher hands to the hotkey's action). There is no keyboard here: the host
// keeps the registered hotkeys and Press is the user pressing one, which does on the main thread what
// WM_HOTKEY does in 005 (nothing while hotkeys are disabled; the in-use report while the hotkeys tab is open;
// else the hotkey's action). As on Windows, a keystroke (the key in any case, the modifiers OR-ed, NoRepeat
// aside) is registered once: registering it again fails until it is unregistered.
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.Host.Platform
{
    public sealed class HotkeyManager : IHotkey
    {
        readonly Dictionary<(string, int), Action> _registered = new Dictionary<(string, int), Action>();

        public bool IsHotkeysTabOpen { get; set; }

        public bool IsHotkeysEnabled { get; set; }

        public Action<Tuple<string, List<KeyModifiers>>> HotkeyIsUseAction { get; set; }

        static (string, int) Keystroke(string key, IEnumerable<KeyModifiers> modifiers) =>
            (key.ToUpperInvariant(), modifiers.Aggregate(0, (mask, modifier) => mask | (int)modifier) & ~(int)KeyModifiers.NoRepeat);

        public bool Register(string stringKey, List<KeyModifiers> keyModifier, Action action)
        {
            if (string.IsNullOrEmpty(stringKey) || keyModifier == null || keyModifier.Count == 0)
                return false;
            lock (_registered)
            {
                var keystroke = Keystroke(stringKey, keyModifier);
                if (_registered.ContainsKey(keystroke))
                    return false;
                _registered[keystroke] = action;
                return true;
            }
        }

        public bool Unregister(string strkey, List<KeyModifiers> keyModifier)
        {
            if (string.IsNullOrEmpty(strkey) || keyModifier == null)
                return false;
            lock (_registered)
                return _registered.Remove(Keystroke(strkey, keyModifier));
        }

        // macOS's key monitor; 005's does nothing either.
        public void AddMonitorForEventsMatchingMask()
        {
        }

        // The user presses key with modifiers; false when no registered hotkey has that keystroke (Windows sends nothing).
        public bool Press(string key, params KeyModifiers[] modifiers)
        {
            Action action;
            lock (_registered)
                if (!_registered.TryGetValue(Keystroke(key, modifiers), out action))
                    return false;
            FormsHost.MainThread.Invoke(() =>
            {
                if (!IsHotkeysEnabled)
                    return;
                if (IsHotkeysTabOpen)
                    HotkeyIsUseAction?.Invoke(Tuple.Create(key.ToUpperInvariant(), modifiers.ToList()));
                else
                    action?.Invoke();
            });
            return true;
        }
    }
}
