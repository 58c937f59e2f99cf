/*
 * Shows a page indicator such as "2 / 5" between a previous and a next chevron button, driven by a
 * PaginationViewModel. Widget text, enabled state and visibility follow the view model through
 * one-way bindings, while button clicks go the other way. Button_Click changes CurrentPage on the
 * view model, which clamps it and recomputes which buttons are enabled, and then PageChanged tells
 * listeners which way the page moved. The parameterless constructor only builds the widgets; the
 * view-model constructor also wires the bindings, so the page properties depend on it.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Pagination
{
    using System;
    using Nevron.Nov;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Converters;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Represents a pagination control.
    /// </summary>
    public class PaginationControl : ControlBase
    {
        /// <summary>
        /// Shared by the bindings and Button_Click, which both read and write it; only the second
        /// constructor sets it.
        /// </summary>
        private PaginationViewModel viewModel;
        private NStackPanel mainPanel;
        private NButton previousPageButton;
        private NButton nextPageButton;
        private NLabel currentPageLabel;
        private NLabel pageSeparator;
        private NLabel maxPageLabel;      
        private NStackPanel pageCountPanel;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaginationControl"/> class.
        /// </summary>
        public PaginationControl()
        {
            InitializeComponents();
        }

        /// <summary>
        /// Bindings are made after InitializeComponents because they attach to widgets it creates;
        /// simpleMode then hides the page-number labels.
        /// </summary>
        public PaginationControl(PaginationViewModel viewModel, bool simpleMode = false) : this()
        {
            this.viewModel = viewModel;
            InitializeBindings();
            if (simpleMode)
            {
                HideAdvancedControl();
            }
        }

        public event EventHandler<PaginationEventArgs> PageChanged;

        /// <summary>
        /// Both properties pass straight through to the view model, so setting them runs its
        /// clamping and button-state refresh.
        /// </summary>
        public int PageNumbers
        {
            get => viewModel.MaxPage;
            set => viewModel.MaxPage = value;
        }

        public int CurrentPage
        {
            get => viewModel.CurrentPage;
            set => viewModel.CurrentPage = value;
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeBindings()
        {
            // All bindings are one-way, from view model to widgets; the labels show the numbers as
            // text, and the chevrons' enabled state follows the view model's Refresh.
            Binding(viewModel, vm => vm.MaxPage).On(maxPageLabel, w => w.Text).OneWay();
            Binding(viewModel, vm => vm.CurrentPage).On(currentPageLabel, w => w.Text).OneWay();
            Binding(viewModel, vm => vm.IsPreviousPageEnabled).On(previousPageButton, w => w.Enabled).OneWay();
            Binding(viewModel, vm => vm.IsNextPageEnabled).On(nextPageButton, w => w.Enabled).OneWay();
            // The chevrons, and the max-page label with its separator, take their visibility from
            // booleans through converters built with different arguments.
            Binding(viewModel, vm => vm.IsNextPrevChevronsVisible).On(previousPageButton, w => w.Visibility).Converter(new BooleanToENVisibilityConverter(false, false)).OneWay();
            Binding(viewModel, vm => vm.IsNextPrevChevronsVisible).On(nextPageButton, w => w.Visibility).Converter(new BooleanToENVisibilityConverter(false, false)).OneWay();
            Binding(viewModel, vm => vm.IsMaxPageVisible).On(maxPageLabel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter(true, false)).OneWay();
            Binding(viewModel, vm => vm.IsMaxPageVisible).On(pageSeparator, w => w.Visibility).Converter(new BooleanToENVisibilityConverter(true, false)).OneWay();
        }

        private void Button_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            // Both chevron buttons share this handler, and the clicked one is told apart by
            // comparing it against the stored buttons.
            var clickedButton = (NButton)arg.CurrentTargetNode;

            var args = new PaginationEventArgs();

            if (clickedButton == this.previousPageButton)
            {
                // Goes through the view model's clamping setter, so on page 1 the page stays 1.
                this.viewModel.CurrentPage -= 1;
                // The view model has already clamped CurrentPage, so the direction reflects the
                // page actually reached; landing on page 1 reports FirstPage rather than Backward.
                args.Direction = this.viewModel.CurrentPage <= 1 ? PaginationDirection.FirstPage : PaginationDirection.Backward;
            }
            else if (clickedButton == this.nextPageButton)
            {
                args.Direction = PaginationDirection.Forward;
                // Example: with MaxPage 5, page 4 becomes 5 and LastPage is reported; at page 5
                // the setter keeps 5 and LastPage is reported again.
                this.viewModel.CurrentPage += 1;
                // Overwrites the provisional Forward set above: reaching MaxPage after the clamp
                // reports LastPage.
                args.Direction = (this.viewModel.CurrentPage >= this.viewModel.MaxPage) ? PaginationDirection.LastPage : PaginationDirection.Forward;
            }

            // Raised on every click, whether or not the page changed.
            this.PageChanged?.Invoke(this, args);
        }

        private void InitializeComponents()
        {
            // Layout, left to right: previous chevron, the current / max labels, next chevron.
            this.mainPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "PaginationButtons",
            };

            var previousPageContainer = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = -6,
            };

            var nextPageContainer = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = -8,
            };

            currentPageLabel = new NLabel()
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
            };
          
            pageSeparator = new NLabel("/")
            {
                UserClass = "Separator",
            };

            maxPageLabel = new NLabel()
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
            };

            this.pageCountPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "PaginationPageNumberContainer",
            };

            this.pageCountPanel.Add(currentPageLabel);
            this.pageCountPanel.Add(pageSeparator);
            this.pageCountPanel.Add(maxPageLabel);

            // The chevrons are typed as NButton fields but built as CLabelImageButton, so
            // Button_Click can cast the event's node to NButton.
            this.previousPageButton = new CLabelImageButton(CResources.Image_Various_chevron_left_normal_small_png)
            {
                NormalImageAlpha30 = CResources.Image_Various_chevron_left_normal_30_small_png,
                UserClass = "Dark",
            };

            this.previousPageButton.Click += this.Button_Click;

            previousPageContainer.Add(this.previousPageButton);

            this.nextPageButton = new CLabelImageButton(CResources.Image_Various_chevron_right_normal_small_png)
            {
                NormalImageAlpha30 = CResources.Image_Various_chevron_right_normal_30_small_png,
                UserClass = "Dark",
            };

            this.nextPageButton.Click += this.Button_Click;

            nextPageContainer.Add(this.nextPageButton);

            this.mainPanel.Add(previousPageContainer);
            this.mainPanel.Add(pageCountPanel);
            this.mainPanel.Add(nextPageContainer);
        }

        /// <summary>
        /// Hides only the three labels; the chevrons stay. The max-page label and separator can be
        /// shown again by a later IsMaxPageVisible change through their bindings, but
        /// currentPageLabel has no visibility binding and stays hidden.
        /// </summary>
        private void HideAdvancedControl()
        {
            maxPageLabel.Visibility = ENVisibility.Collapsed;
            currentPageLabel.Visibility = ENVisibility.Collapsed;
            pageSeparator.Visibility = ENVisibility.Collapsed;
        }
        /// <summary>
        /// Reverses HideAdvancedControl by showing the same three labels.
        /// </summary>
        private void ShowAdvancedControl()
        {
            maxPageLabel.Visibility = ENVisibility.Visible;
            currentPageLabel.Visibility = ENVisibility.Visible;
            pageSeparator.Visibility = ENVisibility.Visible;
        }
    }
}
