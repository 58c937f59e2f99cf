/*
 * Holds the page state for PaginationControl: the current page, the last page, and flags for which
 * buttons are enabled and which parts are visible. Setting CurrentPage or MaxPage clamps the
 * current page into range and runs Refresh, and setting CurrentPageFull also runs Refresh. Refresh
 * derives the enabled state of the previous and next buttons from these values. All values are
 * stored through the base class's GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Pagination
{
    /// <summary>
    /// Defines a viewmodel for pagination.
    /// </summary>
    public class PaginationViewModel : ViewModelBase
    {
        public int MaxPage
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                // Example: with CurrentPage 7, setting MaxPage to 4 leaves page 4 and refreshes
                // the buttons.
                CurrentPage = CurrentPage;  // clamp the current page to the new limit
            }
        }

        public bool IsPreviousPageEnabled
        {
            get => GetProperty(() => false);
            set => SetProperty(value);
        }

        public bool IsNextPageEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsPageCountVisible
        {
            get => GetProperty(() => true);
            set
            {
                SetProperty(value);
                // Keeps IsMaxPageVisible equal to this value, which also switches Refresh between
                // its two modes.
                if (value)
                {
                    IsMaxPageVisible = true;
                }
                else
                {
                    IsMaxPageVisible = false;
                }
            } 
        }

        public bool IsNextPrevChevronsVisible
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsCurrentPageVisible
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsMaxPageVisible
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool CurrentPageFull
        {
            get => GetProperty<bool>();
            set
            {
                SetProperty(value);
                Refresh();
            }
        }

        public bool IsCurrentPageLastPage
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int CurrentPage
        {
            get => GetProperty(() => 1);
            set
            {
                var adjustedValue = value < 1 ? 1 : value; // Be sure to minimize to 1 
                // The upper limit is applied last, so it wins: with MaxPage 0, a value of 5
                // becomes 1 and then 0.
                adjustedValue = adjustedValue >= MaxPage ? MaxPage : adjustedValue; // Limit index up to MaxPage

                SetProperty(adjustedValue);
                Refresh();
            }
        }

        private void Refresh()
        {
            // With the last page shown, the buttons depend only on position: MaxPage 3 with page 2
            // enables both, and page 3 enables only previous.
            if (IsMaxPageVisible)
            {
                if (MaxPage <= 1)
                {
                    IsNextPageEnabled = false;
                    IsPreviousPageEnabled = false;
                }
                else if (CurrentPage >= MaxPage)
                {
                    IsNextPageEnabled = false;
                    IsPreviousPageEnabled = true;
                }
                else if (CurrentPage <= 1)
                {
                    IsNextPageEnabled = true;
                    IsPreviousPageEnabled = false;
                }
                else
                {
                    IsNextPageEnabled = true;
                    IsPreviousPageEnabled = true;
                }
            }
            else
            {
                // With the last page hidden, next also requires CurrentPageFull: MaxPage 3, page 2
                // and CurrentPageFull false leave next disabled.
                IsPreviousPageEnabled = CurrentPage > 1;
                IsNextPageEnabled = CurrentPage < MaxPage && CurrentPageFull;
            }
        }
    }
}
