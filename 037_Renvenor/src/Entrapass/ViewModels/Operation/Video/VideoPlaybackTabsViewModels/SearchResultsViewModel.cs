/*
 * Exposes one bindable EmptyText string, set in the constructor to a fixed placeholder and stored
 * through the base class GetValue and SetValue.
 */
using Renvenor.Entrapass.ViewModels;

namespace Renvenor.Entrapass.ViewModels.Operation.Video.VideoPlaybackTabsViewModels
{
    public class SearchResultsViewModel : ViewModelBase
    {
        public SearchResultsViewModel()
        {
            EmptyText = @"Search Results go here";
        }

        public string EmptyText
        {
            get
            {
                return GetValue(() => EmptyText);
            }
            set
            {
                SetValue(() => EmptyText, value);
            }
        }
    }
}
