/*
 * Builds the widget tree for a hierarchy session. A stretched vertical main panel holds four
 * children in order: the header label, a session header (search box plus filter and action
 * buttons) that starts collapsed, a scroll area around a wrap-flow items panel, and a collapsed
 * warning shown when no filter is selected. InitializeComponents must run before any other member
 * touches these fields. It calls InitializeListBox before the scroll area is created.
 * InitializeFilters reads config, so it can only run after config is assigned. The finished tree
 * sits inside mainUserPanel.
 */
using Nevron.Nov;
using Nevron.Nov.Layout;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy;

public partial class HierarchyControlSession
{
    private void InitializeComponents()
    {
        mainPanel = new NStackPanel
        {
            UserClass = "HierarchySession",
            FillMode = ENStackFillMode.Fill,
            HorizontalPlacement = ENHorizontalPlacement.Fit,
            VerticalPlacement = ENVerticalPlacement.Fit
        };

        headerLabel = new CH2Label
        {
            TextAlignment = ENContentAlignment.MiddleCenter,
        };

        // Starts collapsed. The private Refresh makes it visible once items exist, or when an add
        // is allowed under a selected parent.
        this.sessionHeader = new NStackPanel
        {
            Direction = ENHVDirection.TopToBottom,
            HorizontalPlacement = ENHorizontalPlacement.Fit,
            VerticalPlacement = ENVerticalPlacement.Top,
            Visibility = ENVisibility.Collapsed,
            VerticalSpacing = 10,
            UserClass = "HierarchySessionHeader"
        };
        this.autoCompleteSearchBox = new AutoCompleteControl(null, null, SR.SearchHint)
            {AutoSearchType = AutoSearchOption.OnTyping};
        this.sessionHeader.Add(this.autoCompleteSearchBox);

        // session header buttons container
        this.buttonsContainer = new NStackPanel {Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.FillNSpace};

        // container for filter buttons
        this.filterButtonsContainer = new NStackPanel
        {
            Direction = ENHVDirection.LeftToRight, HorizontalPlacement = ENHorizontalPlacement.Left,
            VerticalPlacement = ENVerticalPlacement.Center, HorizontalSpacing = 5.5
        };

        //container for devices buttons (add, edit, clone and delete)
        this.actionButtonsContainer = new NStackPanel
        {
            Direction = ENHVDirection.LeftToRight, HorizontalPlacement = ENHorizontalPlacement.Right,
            VerticalPlacement = ENVerticalPlacement.Top, HorizontalSpacing = 5.5
        };

        // Only the add button starts visible. Edit, duplicate and delete stay collapsed until an
        // item is selected. The public constructor later applies the config flags to add, clone
        // and saltoButton.
        this.buttonAddItem = new CSecondaryButton(SR.Add);
        this.buttonAddItem.Click += this.ButtonAddItem_Click;
        this.buttonEditItem = new CSecondaryButton(new NLabel(SR.Edit){UserId = "testtest"}) {Visibility = ENVisibility.Collapsed};
        this.buttonEditItem.Click += this.ButtonEditItem_Click;
        this.buttonCloneItem = new CSecondaryButton(SR.Duplicate) {Visibility = ENVisibility.Collapsed};
        this.buttonCloneItem.Click += this.ButtonCloneItem_Click;
        this.buttonDeleteItem = new CSecondaryButton(SR.Delete) {Visibility = ENVisibility.Collapsed};
        this.buttonDeleteItem.Click += this.ButtonDeleteItem_Click;
        this.saltoButton = new NButton(SR.SaltoPPD) {Visibility = ENVisibility.Collapsed};
        this.saltoButton.Click += this.SaltoButton_Click;

        // The order of these Add calls sets the left-to-right order: saltoButton, add, edit,
        // duplicate, delete.
        this.actionButtonsContainer.Add(this.saltoButton);
        this.actionButtonsContainer.Add(this.buttonAddItem);
        this.actionButtonsContainer.Add(this.buttonEditItem);
        this.actionButtonsContainer.Add(this.buttonCloneItem);
        this.actionButtonsContainer.Add(this.buttonDeleteItem);

        //add both wrapped contained in container of all buttons
        this.buttonsContainer.Add(this.filterButtonsContainer);
        this.buttonsContainer.Add(this.actionButtonsContainer);

        //add container with all buttons to session header
        this.sessionHeader.Add(this.buttonsContainer);

        // Must run before scrollContent is built, because its Content initializer reads
        // itemsContainer; without this call Content would be null.
        this.InitializeListBox();

        // Child order matters: headerLabel becomes child 0 and sessionHeader child 1, which the
        // scroll area's height formula reads as $Parent.0 and $Parent.1.
        this.mainPanel.Add(this.headerLabel);
        this.mainPanel.Add(sessionHeader);
        
        this.scrollContent = new CScrollContent
        {
            HorizontalPlacement = ENHorizontalPlacement.Left,
            VerticalPlacement = ENVerticalPlacement.Top,
            HScrollMode = ENScrollMode.WhenNeeded,
            VScrollMode = ENScrollMode.WhenNeeded,
            Content = itemsContainer,
            Border = NBorder.CreateFilledBorder(NColor.Transparent),
            BorderThickness = NMargins.Zero,
            Margins = NMargins.Zero,
            Padding = NMargins.Zero
        };

        this.mainPanel.Add(this.scrollContent);
        // The scroll area gets whatever height is left in mainPanel after the label and the
        // session header. For example, 600 minus 40 minus 90 leaves 470.
        this.scrollContent.SetFx(NBoxElement.PreferredHeightProperty,
            "$Parent.Height - $Parent.0.Height - $Parent.1.Height");
        this.scrollContent.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");

        // FilterButton_Click shows this instead of itemsContainer when every filter checkbox is
        // unchecked.
        this.noSelectionWarning = new NStackPanel
        {
            Visibility = ENVisibility.Collapsed,
            UserClass = "HardwareNoDevicesSelected"
        };

        this.noSelectionWarning.Add(new CH1Label(SR.PleaseSelectOneDevice)
        {
            HorizontalPlacement = ENHorizontalPlacement.Fit, VerticalPlacement = ENVerticalPlacement.Fit,
            TextAlignment = ENContentAlignment.TopCenter, UserClass = "Italic",
            TextWrapMode = ENTextWrapMode.NoWrap
        });
        this.noSelectionWarning.HorizontalPlacement = ENHorizontalPlacement.Fit;
        this.noSelectionWarning.VerticalPlacement = ENVerticalPlacement.Fit;
        this.noSelectionWarning.FillMode = ENStackFillMode.FillNSpace;
        this.noSelectionWarning.FitMode = ENStackFitMode.FillNFit;

        this.mainPanel.Add(this.noSelectionWarning);

        // mainPanel follows its parent's size through formulas and is pinned to the origin of
        // mainUserPanel.
        this.mainPanel.SetFx(NBoxElement.WidthProperty, "$Parent.Width");
        this.mainPanel.SetFx(NBoxElement.HeightProperty, "$Parent.Height");
        this.mainPanel.X = 0;
        this.mainPanel.Y = 0;

        this.mainUserPanel = new NUserPanel();
        this.mainUserPanel.Add(this.mainPanel);
        this.AttachToLayoutUpdate = true;
    }

    private void InitializeListBox()
    {
        // Zero spacing and UniformWidths set to Max give every item the widest item's width, so
        // items line up in columns. DesiredHeightInTabViewBase assumes these columns are 280 wide.
        this.itemsContainer = new NWrapFlowPanel
        {
            Margins = new NMargins(0, 5, 0, 0),
            VerticalPlacement = ENVerticalPlacement.Fit,
            HorizontalPlacement = ENHorizontalPlacement.Fit,
            UniformWidths = ENUniformSize.Max,
            HorizontalSpacing = 0,
            VerticalSpacing = 0
        };
    }

    /// <summary>
    /// A null config or a null Filters list adds nothing. Each checkbox keeps its HierarchyFilter
    /// in Tag, and FilterButton_Click reads it back from there. The order of the filters sets the
    /// checkbox indexes that DisableFilters addresses as [1] and [2].
    /// </summary>
    private void InitializeFilters()
    {
        if (this.config?.Filters != null)
        {
            foreach (HierarchyFilter filter in this.config.Filters)
            {
                CCheckbox button = new CCheckbox(filter.Name)
                {
                    Tag = filter,
                    Checked = filter.Checked
                };
                this.filterButtonsContainer.Add(button);

                button.Click += this.FilterButton_Click;
            }
        }
    }
}
