/*
 * Platform service that sends the app to the background; the bool reports the outcome.
 */
namespace RENNONOR.Core.Services.AppLifeCycle
{
    public interface IAppLifeCycle
    {
        bool MoveAppToBackground();
    }
}
