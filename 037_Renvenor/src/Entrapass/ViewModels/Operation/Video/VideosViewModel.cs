using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands.Video;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// The video screen: the server's video views (VideosViewsViewModel), the layout of its panes and
    /// the 16 panes, and the saving of the panes' cameras as a new view (the view actions window), after
    /// which the views are listed again.
    /// </summary>
    public class VideosViewModel : ViewModelBase
    {
        public VideosViewModel()
        {
            VideosViewsViewModel = new VideosViewsViewModel();
            RegisterChildViewModel(VideosViewsViewModel);
            ViewInfoViewModels = Enumerable.Range(0, 16).Select(_ => new ViewInfoViewModel()).ToList();
        }

        public VideosViewsViewModel VideosViewsViewModel
        {
            get { return GetValue(() => VideosViewsViewModel); }
            set { SetValue(() => VideosViewsViewModel, value); }
        }

        public VideoViewPanelMode SelectedMode
        {
            get { return GetValue(() => SelectedMode); }
            set { SetValue(() => SelectedMode, value); }
        }

        public IEnumerable<ViewInfoViewModel> ViewInfoViewModels
        {
            get { return GetValue(() => ViewInfoViewModels); }
            set { SetValue(() => ViewInfoViewModels, value); }
        }

        public ICommand AddVideoAsAViewCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("AddVideoAsAViewCommand",
                    builder => builder.Execute(() => new AddVideoAsAViewCommand().Apply(this))
                        .Callback(result =>
                        {
                            if (result.WindowResult == WindowResult.OK)
                            {
                                VideosViewsViewModel.GetListOfLightVideoViews();
                            }
                        }));
            }
        }
    }
}
