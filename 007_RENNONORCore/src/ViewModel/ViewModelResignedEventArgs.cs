using System;

namespace RENNONOR.Core.ViewModel
{
    /// <summary>
    /// View Model Resigned event arguments.
    /// </summary>
    public class ViewModelResignedEventArgs : EventArgs
    {
        /// <summary>
        /// View Model resignation Results.
        /// </summary>
        public ViewModelResults Results { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="results"> The View model resignation results.   </param>
        public ViewModelResignedEventArgs(ViewModelResults results)
        {
            // Results may be null; nothing here checks it.
            Results = results;
        }
    }
}
