/*
 * Lets desktop view models that need a typed input start through an asynchronous Start that takes
 * that input.
 */
using System.Threading.Tasks;

namespace RENNONOR.Presentation.Desktop.ViewModel
{
    public abstract class DesktopBaseViewModel<TParameter> : DesktopBaseViewModel
    {
        public abstract Task Start(TParameter parameter);
    }
}
