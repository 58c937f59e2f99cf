/*
 * Event data for a window that is closing; it carries the window's view model and, through
 * CancelEventArgs, a Cancel flag that handlers can set.
 */
using System.ComponentModel;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class NativeWindowClosingEventArgs : CancelEventArgs
    {
        public NativeWindowClosingEventArgs(NativeWindowViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public NativeWindowViewModel ViewModel { get; }
    }
}
