/*
 * Forwards an update click to a weakly held delegate without keeping that delegate alive.
 */
using System;

namespace Telrador.ViewModels
{
    public class ForceUpdateViewModel
    {
        public readonly WeakReference Delegate = new WeakReference(null);

        public void ClickedUpdate()
        {
            (this.Delegate.Target as ForceUpdateViewModelDelegate)?.OpenAppStore();
        }
    }
}
