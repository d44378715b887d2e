namespace RENNONOR.Core.Hotkeys
{
	/// <summary>
	/// Bit flags that combine with OR; NoRepeat is bit 14, which is 16384.
	/// </summary>
	public enum KeyModifiers
	{
		None = 0,
		Alt = 1,
		Ctrl = 2,
		Shift = 4,
		WinOrCommand = 8,
		NoRepeat = 1 << 14,
		// The desktop's names: a hotkey without modifiers, and the Control key.
		NoKeyModifiers = None,
		Control = Ctrl
	}
}
