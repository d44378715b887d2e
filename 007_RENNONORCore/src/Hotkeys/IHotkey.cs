/*
 * Registers global hotkeys from a key string plus a modifier list and reports success as a bool;
 * HotkeyIsUseAction takes a key string and a modifier list as a tuple.
 */
using System;
using System.Collections.Generic;

namespace RENNONOR.Core.Hotkeys
{
	public interface IHotkey
	{
		bool IsHotkeysTabOpen { get; set; }

		Action<Tuple<string, List<KeyModifiers>>> HotkeyIsUseAction { get; set; }

		bool Register(string stringKey, List<KeyModifiers> keyModifier, Action action);

		bool Unregister(string strkey, List<KeyModifiers> keyModifier);

		bool IsHotkeysEnabled { get; set; }

		void AddMonitorForEventsMatchingMask();
	}
}
