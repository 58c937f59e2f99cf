/*
 * Builds a screen that shows saved systems as cards in two wrap panels: a "most recent" group, and
 * an all-systems group with a type-ahead name filter. Each time the view is created or resumed, it
 * marks itself busy and awaits the view model load. It may then push a follow-up view based on the
 * system count, rebuilds every card from scratch and reapplies the current filter text. Filtering
 * only changes the visibility of all-systems cards, and the recent group is never filtered. When
 * no card stays visible, the all-systems panel collapses and a "no results" label takes its place.
 */
namespace Renvenor.Entrapass.Web.UI.Login
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Represents the system list view.
    /// </summary>
    public class SystemListView : SystemViewBase
    {
        /// <summary>
        /// Holds the loaded list; each LoadAsync replaces its contents, so the cards have to be
        /// rebuilt after every load.
        /// </summary>
        private readonly SystemListViewModel viewModel = new SystemListViewModel();
        /// <summary>
        /// Tracks only the all-systems cards; recent cards are not added here, so filtering and the
        /// no-results check ignore them.
        /// </summary>
        private List<SystemListItemControl> cardItems;
        private NStackPanel mostRecentPanel;
        private CH2Label mostRecentLabel;
        private NWrapFlowPanel recentSystemsPanel;
        private NStackPanel allPanel;
        private NStackPanel allTitlePanel;
        private NStackPanel allTitleLeftPanel;
        private CH2Label allLabel;
        private CH4Label alphabeticalOrderLabel;
        private AutoCompleteControl searchAllPanel;
        private NWrapFlowPanel allSystemsPanel;
        private CH5Label noResultsFoundLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemListView"/> class.
        /// </summary>
        /// <param name="systemFlowViewModel"><see cref="SystemFlowViewModel"/> instance</param>
        public SystemListView(SystemFlowViewModel systemFlowViewModel)
            : base("List of systems", systemFlowViewModel)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the system Uri.
        /// </summary>
        /// <value>
        /// This view is for all systems, so there is no sense to display the current system info.
        /// </value>
        public override Uri SystemUri => null;

        /// <inheritdoc />
        public override async void Created()
        {
            base.Created();
            // IsBusy covers the whole load, so it stays true until the cards are rebuilt and the
            // filter is reapplied.
            this.IsBusy = true;
            await this.Load();
            this.IsBusy = false;
        }

        /// <inheritdoc/>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            // Resuming reloads and rebuilds everything, so returning from another view shows the
            // list as it is currently stored.
            this.IsBusy = true;
            await this.Load();
            this.IsBusy = false;
        }

        private async Task Load()
        {
            // Order matters: the list must be loaded before the count is read, InitializeFlow may
            // clear the search text before it is applied, and ShowSearchResultCards needs
            // cardItems set by CreateSystemCards.
            await this.viewModel.LoadAsync(this.CancellationToken);
            this.InitializeFlow();
            this.CreateSystemCards();
            this.ShowSearchResultCards(this.searchAllPanel.SearchText);
        }

        private void InitializeFlow()
        {
            // SystemCount is updated before FirstSystem and OnlyOneSystem are read, so those
            // checks see the freshly loaded count.
            this.SystemFlowViewModel.SystemCount = this.viewModel.AllSystems.Count();
            if (this.SystemFlowViewModel.FirstSystem)
            {
                this.Navigation.PushView(() => new SystemView(this.SystemFlowViewModel));
            }
            else if (this.SystemFlowViewModel.OnlyOneSystem)
            {
                // The single loaded system is handed directly to SystemCheckView.
                this.Navigation.PushView(() => new SystemCheckView(this.SystemFlowViewModel, this.viewModel.AllSystems.First()));
            }

            // The recent panel, its label and the title bar holding the search box share one
            // visibility, which is visible only with more than three systems: 3 systems means
            // collapsed, 4 means visible.
            this.recentSystemsPanel.Visibility = this.viewModel.MostRescentVisibility;
            this.mostRecentLabel.Visibility = this.viewModel.MostRescentVisibility;
            this.allTitlePanel.Visibility = this.viewModel.MostRescentVisibility;
            // Clearing the text while the search box is hidden stops a stale filter from
            // collapsing cards that the user has no control to unfilter.
            if (this.mostRecentLabel.Visibility != ENVisibility.Visible)
            {
                // The recent systems panel are not visible so we don't display search filter.
                this.searchAllPanel.SearchText = string.Empty;
            }
        }

        private void CreateSystemCards()
        {
            // Old cards are removed first; otherwise each Resume would stack a duplicate set of
            // cards into the panels.
            this.RemoveAllControls<SystemListItemControl>();
            this.recentSystemsPanel.RemoveAllChildren();
            this.allSystemsPanel.RemoveAllChildren();

            this.cardItems = new List<SystemListItemControl>();
            foreach (var item in this.viewModel.AllSystems)
            {
                var card = this.CreateControl<SystemListItemControl>(() => new SystemListItemControl(this.SystemFlowViewModel, item));
                this.cardItems.Add(card);
                this.allSystemsPanel.Add(card);
            }

            foreach (var recentItem in this.viewModel.MostRescentSystems)
            {
                // The recent panel gets its own card instances, separate from the ones tracked in
                // cardItems.
                var card = this.CreateControl<SystemListItemControl>(() => new SystemListItemControl(this.SystemFlowViewModel, recentItem));
                this.recentSystemsPanel.Add(card);
            }

            // The autocomplete box is refreshed only after the card set has been rebuilt.
            this.searchAllPanel.RefreshAutoCompleteBox();
        }

        private void SearchAllPanel_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            this.ShowSearchResultCards(e.AutoSearchBoxText);
        }

        private void ShowSearchResultCards(string filter)
        {
            // Every card is reset to visible first, so a shorter or cleared filter brings back
            // cards that the previous filter had hidden.
            this.cardItems.ForEach(x => x.GetWidget().Visibility = ENVisibility.Visible);

            // A null, empty or whitespace-only filter leaves every card visible.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                var selectedItems = cardItems.Where(x => !x.ViewModel.Model.Name.ContainsIgnore(filter));
                foreach (var systemListItemControl in selectedItems)
                {
                    systemListItemControl.GetWidget().Visibility = ENVisibility.Collapsed;
                }
            }

            this.SetNoResultsFound();
        }

        private void SetNoResultsFound()
        {
            // Also true when there are no systems at all: with an empty cardItems the no-results
            // label is shown.
            if (!this.cardItems.Any(c => c.GetWidget().Visibility == ENVisibility.Visible))
            {
                this.allSystemsPanel.Visibility = ENVisibility.Collapsed;
                this.noResultsFoundLabel.Visibility = ENVisibility.Visible;
                this.noResultsFoundLabel.Enabled = true;
            }
            else
            {
                this.allSystemsPanel.Visibility = ENVisibility.Visible;
                this.noResultsFoundLabel.Visibility = ENVisibility.Collapsed;
                this.noResultsFoundLabel.Enabled = false;
            }
        }

        /// <summary>
        /// The search box sits inside allTitlePanel, so it hides together with the title whenever
        /// InitializeFlow collapses that panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.mostRecentPanel = new NStackPanel { UserClass = "SystemListContainer" };
            this.ContainerPanel.Add(this.mostRecentPanel);

            this.mostRecentLabel = new CH2Label(SR.MostRecent) { UserClass = "Separator SystemInvertColor" };
            this.mostRecentPanel.Add(this.mostRecentLabel);

            this.recentSystemsPanel = new NWrapFlowPanel { Direction = ENHVDirection.LeftToRight, UniformWidths = ENUniformSize.Max, UniformHeights = ENUniformSize.Max };
            this.mostRecentPanel.Add(this.recentSystemsPanel);

            // All Panel
            this.allPanel = new NStackPanel { UserClass = "SystemListContainer", MinHeight = 405 };
            this.ContainerPanel.Add(this.allPanel);

            this.allTitlePanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.Last, UserClass = "Separator" };
            this.allPanel.Add(this.allTitlePanel);

            this.allTitleLeftPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            this.allTitlePanel.Add(this.allTitleLeftPanel);

            this.allLabel = new CH2Label(SR.All) { UserClass = "SystemInvertColor" };
            this.allTitleLeftPanel.Add(this.allLabel);

            this.alphabeticalOrderLabel = new CH4Label(SR.InAlphabeticalOrder) { UserClass = "SystemInvertColor" };
            this.allTitleLeftPanel.Add(this.alphabeticalOrderLabel);

            this.searchAllPanel = new AutoCompleteControl(null, null, null) { Hint = SR.SearchHint, AutoSearchType = AutoSearchOption.OnTyping };
            this.searchAllPanel.FilterChanged += this.SearchAllPanel_TextBoxChanged;
            this.allTitlePanel.Add(this.searchAllPanel);

            this.allSystemsPanel = new NWrapFlowPanel { Direction = ENHVDirection.LeftToRight, UniformWidths = ENUniformSize.Max, UniformHeights = ENUniformSize.Max, UserClass = "AllSystemListContainer" };
            this.allPanel.Add(this.allSystemsPanel);

            this.noResultsFoundLabel = new CH5Label(SR.NoResultsFound) { Visibility = ENVisibility.Collapsed, UserClass = "Center SystemInvertColor" };
            this.allPanel.Add(this.noResultsFoundLabel);
        }
    }
}
