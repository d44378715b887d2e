/*
 * Contract for an object holding a current mode of type T, a selected function option, and the
 * list of Option<byte> entries it picks from. Function changes arrive either as a raw T or wrapped
 * in Option<T>.
 */
using System.Collections.ObjectModel;
using RENNONOR.Core.Products;

namespace RENNONOR.Presentation.Desktop.Interfaces
{
    public interface IModeListener<T> : ILifecycleObject
    {
        T Mode { get; set; }

        Option<byte> FunctionMode { get; set; }
        ObservableCollection<Option<byte>> FunctionList { get; set; }

        void OnFunctionChanged(T function);
        void OnFunctionChanged(Option<T> function);
        void SetFunctionList();

        void InitFunctionMode();
    }
}
