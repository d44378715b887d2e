/*
 * Byte-backed enums naming console kinds and dual-mode states, including disconnected and unknown.
 */
namespace RENNONOR.Presentation.Mobile.TB.ViewModel
{
    public enum CONSOLE_TYPE : byte
    {
        XBOX,
        PLAYSTATION,
        OTHER,
    }

    public enum DUAL_MODE : byte
    {
        XBOX,
        PLAYSTATION,
        PC,
        DISCONNECT,
        UNKNOWN
    }
}
