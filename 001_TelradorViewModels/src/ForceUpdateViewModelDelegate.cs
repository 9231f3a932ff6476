/*
 * Callback that ForceUpdateViewModel invokes through its weak reference when update is clicked.
 */
namespace Telrador.ViewModels
{
    public interface ForceUpdateViewModelDelegate
    {
        void OpenAppStore();
    }
}
