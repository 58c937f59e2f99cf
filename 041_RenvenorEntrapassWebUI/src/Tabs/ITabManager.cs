using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Web.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    /// <summary>
    /// Common interface for tabs, tab pages, and undocked tabs.
    /// </summary>
    public interface ITabManager
    {
        /// <summary>
        /// Gets the current view model for the current tab page or undocked tab.
        /// </summary>
        MainTabPageViewModel CurrentTabOrUndockedTab { get; }

        /// <summary>
        /// Gets the tab view models.
        /// </summary>
        IList<MainTabPageViewModel> GetTabViewModels();

        /// <summary>
        /// Gets the operator space customization for tab pages.
        /// </summary>
        IList<TabCustomization> GetTabsOperatorSpace();

        /// <summary>
        /// Loads the operator space customization for tab pages.
        /// </summary>
        /// <param name="tabs">The tabs.</param>
        void LoadOperatorSpace(IEnumerable<TabCustomization> tabs);

        /// <summary>
        /// Adds a tab page for the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void AddTabPage(MainTabPageViewModel viewModel);

        /// <summary>
        /// Adds a tab page for the specified menu item.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        void AddTabPage(MenuItem menuItem);

        /// <summary>
        /// Adds a tab page for the specified menu item and view creator.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        /// <param name="view">A function that creates the view.</param>
        void AddTabPage(MenuItem menuItem, Func<IView> view);

        /// <summary>
        /// Updates the current tab page or undocked tab.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        void UpdateCurrentTabPageOrUndockedTab(MenuItem menuItem);

        /// <summary>
        /// Closes the current tab page or undocked tab.
        /// </summary>
        void CloseCurrentTabPageOrUndockedTab();

        /// <summary>
        /// Closes the other tab pages that are docked.
        /// </summary>
        /// <returns><see langword="false"/> if there are no others to close; otherwise, <see langword="true"/>.</returns>
        bool CloseOtherDockedTabPages();

        /// <summary>
        /// Closes the other tab pages.
        /// </summary>
        /// <returns><see langword="false"/> if there are no others to close; otherwise, <see langword="true"/>.</returns>
        bool CloseOtherTabPageOrUndockedTab();

        /// <summary>
        /// Sets the copy number for the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="isUpdate">Specifies if updating.</param>
        void SetCopyNumber(MainTabPageViewModel viewModel, bool isUpdate = true);

        /// <summary>
        /// Destroys the state change.
        /// </summary>
        /// <param name="options">The options.</param>
        void Destroy(ViewDestroyOptions options);

        /// <summary>
        /// Splits the main tab page or undocked tab having the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void SplitTabPage(MainTabPageViewModel viewModel);

        /// <summary>
        /// Gets the associated tab page.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns> An instance of <see cref="NTabPage"/>.</returns>
        Nevron.Nov.UI.NTabPage GetTabPage(MainTabPageViewModel viewModel);
    }
}
