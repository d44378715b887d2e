/*
 * Callbacks for app launch, termination, resume and suspend.
 */
namespace RENNONOR
{
    public interface ILifecycle
    {
        void OnLaunch();
        void OnTerminate();
        void OnResume();
        void OnSuspend();
    }
}
