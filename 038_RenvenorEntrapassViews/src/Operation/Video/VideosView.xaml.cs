using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Video;

namespace Renvenor.Entrapass.Views.Operation.Video
{
    /// <summary>
    /// The video page over VideosViewModel: the server's video views and the screen's panes.
    /// </summary>
    public partial class VideosView : Page
    {
        public VideosView()
        {
            InitializeComponent();
            DataContext = new VideosViewModel();
        }
    }
}
