/*
 * Routes permission checks and requests through the shared Android permission base; both members
 * return the base result unchanged, the request as an SL_PERMISSION_TYPE task.
 */
using Android;
using System.Threading.Tasks;
using RENNONOR.App.Platform.Android.DependencyService;
using RENNONOR.Core.Services.DevicePermissions;

namespace RENNONOR.App.TB.Android.DependencyService
{
    public class PermissionManager : PermissionBase, IPermissionsManagerService
    {
        public override bool ArePermissionsAccepted() => base.ArePermissionsAccepted();
        public override Task<SL_PERMISSION_TYPE> AskPermissionsAsync() => base.AskPermissionsAsync();
    }
}
