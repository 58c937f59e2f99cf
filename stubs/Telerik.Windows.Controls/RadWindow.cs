// Stands for Telerik's RadWindow (Telerik.Windows.Controls), a window hosted by the Telerik
// window manager. This one holds its content, owner, resize mode and open state; ShowDialog opens it without
// blocking, and Close raises Closed with the dialog result.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadWindow : HeaderedContentControl
    {
        private bool isOpen;

        public ContentControl Owner { get; set; }

        public bool? DialogResult { get; set; }

        public ResizeMode ResizeMode { get; set; }

        /// <summary>Whether the header shows its close button.</summary>
        public bool CanClose { get; set; } = true;

        public event EventHandler<WindowClosedEventArgs> Closed;

        public void ShowDialog()
        {
            isOpen = true;
        }

        public void Close()
        {
            if (!isOpen)
                return;

            isOpen = false;
            Closed?.Invoke(this, new WindowClosedEventArgs { DialogResult = DialogResult });
        }
    }

    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }
    }
}
