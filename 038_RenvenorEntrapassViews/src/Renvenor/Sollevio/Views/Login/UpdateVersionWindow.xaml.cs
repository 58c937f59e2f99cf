/*
 * Code-behind for a ChildWindow whose layout comes from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Renvenor.Entrapass.Views.Login
{
    public partial class UpdateVersionWindow : ChildWindow
    {
        public UpdateVersionWindow()
        {
            // Loads the XAML-declared controls; without this call the window shows no content.
            InitializeComponent();
        }
    }
}
