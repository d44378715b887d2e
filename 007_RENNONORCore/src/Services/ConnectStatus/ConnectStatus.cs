/*
 * Shares the app's connection status through a settable property that starts at Unknown.
 */
namespace RENNONOR.Core.Services.ConnectStatus
{
    public class ConnectStatus : IConnectStatusService
    {
        public IConnectStatusService.AppConnectStatus ConnectedStatus { get; set; } = IConnectStatusService.AppConnectStatus.Unknown;
    }
}
