// Stand-in for 004's PermissionManager (over 008's PermissionBase): the Bluetooth scan and connect
// permissions of a phone (Android 12 and later). Nobody sits at the host to answer the prompt, so a
// request is answered as the host says (Answer, granted unless set otherwise) and the phone keeps the
// answer: until the app has asked, the permissions are not accepted; once permanently denied, the phone
// asks no more.
using System.Threading.Tasks;
using RENNONOR.Core.Services.DevicePermissions;

namespace RENNONOR.Host.Platform
{
    public sealed class PermissionsManager : IPermissionsManagerService
    {
        public SL_PERMISSION_TYPE Answer { get; set; } = SL_PERMISSION_TYPE.Granted;

        // What the phone holds for the app; null until asked.
        public SL_PERMISSION_TYPE? Status { get; set; }

        public bool ArePermissionsAccepted() => Status == SL_PERMISSION_TYPE.Granted;

        public Task<SL_PERMISSION_TYPE> AskPermissionsAsync()
        {
            if (Status != SL_PERMISSION_TYPE.Granted && Status != SL_PERMISSION_TYPE.PermanentlyDenied)
            {
                Status = Answer;
                FormsHost.Log.WriteLine($"[platform] permission prompt (Bluetooth scan, connect) -> {Answer}");
            }
            return Task.FromResult(Status.Value);
        }
    }
}
