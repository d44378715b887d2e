using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Input;
using RENNONOR.Core.Hotkeys;

namespace RENNONOR.App.WPF.Hotkeys
{
	public class Hotkey : IDisposable
	{
		private const int MULTIPLIER = 222;

		public Key Key { get; private set; }

		public string StrKey { get; private set; }

		public List<KeyModifiers> KeyModifier { get; private set; }

		public Action Action { get; private set; }

		public int Id { get; private set; }

		public List<int> KeyModifierInt { get; private set; } = new List<int>();

		public Hotkey(string strkey, List<KeyModifiers> keyModifier, Action action)
		{
			var kc = new KeyConverter();
			Key key = (Key)kc.ConvertFromString(strkey);
			int virtualKey = KeyInterop.VirtualKeyFromKey(key);

			Id = GetId(strkey, keyModifier);
			Key = key;
			StrKey = strkey.ToUpper();
			KeyModifier = keyModifier;
			KeyModifier.ForEach(km => KeyModifierInt.Add((int)km));
			Action = action;
		}

		/// <summary>
		/// Only the counts are compared. On a mismatch, every stored number is appended to
		/// KeyModifier as it is.
		/// </summary>
		public void RecreateModifiers()
		{
			// If the count two lists is the same - they are equal.
			if (KeyModifier.Count == KeyModifierInt.Count)
			{
				return;
			}

			// Recreate the current modifiers list from Int list.
			KeyModifierInt.ForEach(km => KeyModifier.Add((KeyModifiers)km));
		}

		public static int GetId(string strkey, List<KeyModifiers> keyModifiers)
		{
			var kc = new KeyConverter();
			int virtualKey = KeyInterop.VirtualKeyFromKey((Key)kc.ConvertFromString(strkey));
			int mod = 0;

			for (int i = 0; i < keyModifiers.Count; i++)
			{
				mod += (int)keyModifiers[i];
			}

			// Without modifiers the id is the negated virtual key, which keeps it apart from the
			// positive ids of combinations. For example, key A (65) with modifiers summing to 2
			// gives 2 * 256 + 65 = 577.
			return mod != 0 ? (mod << 8) | virtualKey : virtualKey * -1;
		}

		#region IDispose

		[DllImport("user32.dll")]
		private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

		private bool _disposed = false;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// A zero window handle only matches a hotkey that was registered without a
					// window.
					UnregisterHotKey(IntPtr.Zero, Id);
				}

				_disposed = true;
			}
		}
		#endregion
	}
}
