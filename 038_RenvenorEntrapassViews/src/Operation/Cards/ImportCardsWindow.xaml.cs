using System.IO;
using System.Windows;
using Microsoft.Win32;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Operation.Cards
{
    /// <summary>
    /// The import cards window (WindowType.ImportCards) over ImportCardsWindowViewModel; the file
    /// is chosen in the system's open dialog.
    /// </summary>
    public partial class ImportCardsWindow : RadWindow
    {
        public ImportCardsWindow()
        {
            InitializeComponent();
        }

        private void ChooseFile(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" };
            if (dialog.ShowDialog() == true)
                ((ImportCardsWindowViewModel)DataContext).ImportFile = new FileInfo(dialog.FileName);
        }
    }
}
