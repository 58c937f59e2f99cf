/*
 * Builds a test container named "Tab" that mirrors a main tab page. Its children are, in order,
 * the containers of the supplied controls and then those of the views on top of the first and
 * second tab items. The children are gathered once, in the constructor, so later navigation is not
 * reflected.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    public class TabPageTestableContainer : TestableContainer
    {
        private readonly MainTabPageViewModel viewModel;
        private readonly IEnumerable<IControl> controls;

        public TabPageTestableContainer(MainTabPageViewModel viewModel, IEnumerable<IControl> controls) : base("Tab", null)
        {
            this.viewModel = viewModel;
            this.controls = controls;
            Initialize();
        }

        /// <summary>
        /// Docked and split state are read live from the view model on each access.
        /// </summary>
        public bool IsDocked => viewModel.Docked;

        public bool IsSplit => viewModel.IsSplit;

        void Initialize()
        {
            controls.ForEach(control => Children.Add(control.GetTestableContainer()));

            if (viewModel.FirstItem.View != null)
            {
                // Only the visible top view of each item's stack is included. An item without a
                // View contributes nothing.
                Children.Add(viewModel.FirstItem.View.Navigation.PeekView().GetTestableContainer());
            }

            if (viewModel.SecondItem.View != null)
            {
                Children.Add(viewModel.SecondItem.View.Navigation.PeekView().GetTestableContainer());
            }
        }
    }
}
