/*
 * Turns the callback-based shake-log dialog into an awaitable bool with a TaskCompletionSource.
 * Cancel completes it with its bool, while OK first hands the entered text to action and then
 * completes with its bool.
 */
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Services.Dialog;

namespace RENNONOR.Presentation.Mobile.Services.Dialog
{
    public class NativeDialogManager : INativeDialog
    {
        public async Task<bool> SendLog(string title, string body, string okText, string noText, System.Action<string> action)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            ICustomAlertDialog alert = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

            // If a dialog is already showing, none is built and the result is false at once.
            if (alert.IsVisible())
            {
                taskCompletionSource.SetResult(false);
                return await taskCompletionSource.Task;
            }

            alert.BuildShakeLogDialog(title, body, okText, noText, (result) =>
            {
                taskCompletionSource.SetResult(result);
            }, (result) =>
            {
                action(result.Item2);
                taskCompletionSource.SetResult(result.Item1);
            });

            alert.Show();

            return await taskCompletionSource.Task;
        }
    }
}
