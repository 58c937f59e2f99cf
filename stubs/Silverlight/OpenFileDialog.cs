// Stands for Silverlight's System.Windows.Controls.OpenFileDialog, whose chosen file is a FileInfo
// (File), and for System.Windows.Deployment.Current.Dispatcher. The dialog is WPF's open file
// dialog.
using System.IO;
using System.Windows.Threading;

namespace System.Windows.Controls
{
    public class OpenFileDialog
    {
        public string Filter { get; set; }

        public int FilterIndex { get; set; }

        public bool Multiselect { get; set; }

        public FileInfo File { get; private set; }

        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = Filter, FilterIndex = FilterIndex, Multiselect = Multiselect };
            var result = dialog.ShowDialog();
            File = result == true ? new FileInfo(dialog.FileName) : null;
            return result;
        }
    }
}

namespace System.Windows
{
    public sealed class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        /// <summary>
        /// The application's dispatcher (the calling thread's where no application runs).
        /// </summary>
        public Dispatcher Dispatcher
        {
            get { return Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher; }
        }
    }
}
