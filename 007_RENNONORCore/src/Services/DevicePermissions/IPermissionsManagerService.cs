using System.Threading.Tasks;
using RENNONOR.Core.Services.DevicePermissions;

namespace RENNONOR.Core.Services.DevicePermissions
{
    /// <summary>
    /// The values are ordered Granted = 0, PermanentlyDenied = 1, Denied = 2.
    /// </summary>
    public enum SL_PERMISSION_TYPE : byte
    {
        Granted,
        PermanentlyDenied,
        Denied,

        // The names the Android host (008 PermissionBase) passes for the same three answers.
        GRANTED = Granted,
        DENIED_PERMANENTLY = PermanentlyDenied,
        DENIED = Denied
    }


    /// <summary>
    /// Permissions are requested if they already aren't granted.
    /// Already granted permissions won't request them again. Permissions already denied will ask you again for permission.
    /// </summary>
    public interface IPermissionsManagerService
    {
        /// <summary>
        /// Get if the all the permissions are accepted.
        /// </summary>
        /// <returns>True or false.</returns>
        bool ArePermissionsAccepted();

        /// <summary>
        /// Request to the device to accept the permission.
        /// </summary>
        /// <returns>
        /// Granted
        /// Denied
        /// PermanentlyDenied
        /// </returns>
        Task<SL_PERMISSION_TYPE> AskPermissionsAsync();
    }
}
