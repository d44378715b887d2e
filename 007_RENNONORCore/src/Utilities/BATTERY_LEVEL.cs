/*
 * Lists LOW to FULL as 0 to 3, then UKNOWN as 4.
 */
namespace RENNONOR.Core.Utilities
{
    public enum BATTERY_LEVEL
    {
        LOW,
        MID,
        HIGH,
        FULL,
        UKNOWN
    }
}
