// Stands for Silverlight's System.Windows.Controls.ChildWindow, a modal window shown inside the
// application's page. WPF has no such control: this one holds its content and open state, and
// raises Closed when it is closed.
namespace System.Windows.Controls
{
    public class ChildWindow : ContentControl
    {
        private bool isOpen;

        public event EventHandler Closed;

        public void Show()
        {
            isOpen = true;
        }

        public void Close()
        {
            if (!isOpen)
                return;

            isOpen = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
