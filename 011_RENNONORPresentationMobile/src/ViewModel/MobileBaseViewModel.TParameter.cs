using System.Threading.Tasks;

namespace RENNONOR.Presentation.Mobile.ViewModel
{
    /// <summary>
    /// Mobile base view model.  All mobile |view models should extend this class.
    /// </summary>
    public abstract class MobileBaseViewModel<TParameter> : MobileBaseViewModel
    {
        /// <summary>
        /// Start the view model.  Call this |method after the constructor and any required
        /// parameters have been set.
        /// </summary>
        /// <param name="parameter">optional parameter</param>
        public abstract Task Start(TParameter parameter);
    }
}
