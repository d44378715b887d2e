using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RENNONOR.Core.ViewModel
{
    /// <summary>
    /// Base of the small bindable objects that are not view models (dialog state, list rows).
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
