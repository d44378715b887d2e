/*
 * Mode listener that can also be asked to open its function drop-down list.
 */
namespace RENNONOR.Presentation.Desktop.Interfaces
{
    public interface IRefreshableModeListener<T> : IModeListener<T>, ILifecycleObject
    {
        void OpenFunctionDropdownList();
    }
}
