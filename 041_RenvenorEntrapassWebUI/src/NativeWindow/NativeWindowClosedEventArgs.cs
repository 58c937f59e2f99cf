/*
 * Event data carrying the NativeWindowViewModel of a window that has closed, fixed when created.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class NativeWindowClosedEventArgs : EventArgs
    {
        public NativeWindowClosedEventArgs(NativeWindowViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public NativeWindowViewModel ViewModel { get; }
    }
}
