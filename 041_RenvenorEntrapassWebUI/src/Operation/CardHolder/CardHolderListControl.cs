/*
 * Declares the state shared by the partial class parts and wires the control up in its
 * constructor. The constructor stores optional host handlers, builds the widgets, applies the
 * bindings, sets the initial clear-all state and installs the row context-menu provider. It also
 * subscribes to display-type changes, which trigger a page-size recompute and reload.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using Nevron.Nov.Data;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Controls.Pagination;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Tabs;
using System.Timers;
using Renvenor.Entrapass.Web.UI.Controls.FilterSeach.QuickFilter;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public partial class CardHolderListControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Created on the first search text change and reused after that; null until then.
        /// </summary>
        private System.Timers.Timer searchBoxTimer;

        /// <summary>
        /// Number of quick filters currently applied; VerifyResetButton reads it.
        /// </summary>
        private int selectedFiltersCount;

        /// <summary>
        /// The card behind the last single tile selection in the grid.
        /// </summary>
        private CardholderListItemViewModel cardholderViewModel;

        private CardHolderListViewModel viewModel = new CardHolderListViewModel();

        /// <summary>
        /// The current page of cardholders; both the grid and the table render from it.
        /// </summary>
        private List<CardholderListItemViewModel> list = new List<CardholderListItemViewModel>();

        /// <summary>
        /// Created in Created and replaced after each CancelPictures, so the same source is never
        /// reused once cancelled.
        /// </summary>
        private CancellationTokenSource pictureCancellationToken;

        // Events
        private readonly EventHandler<ContextMenuEventArgs> contextMenuClick;
        /// <summary>
        /// Handlers supplied by the host; each may be null.
        /// </summary>
        private readonly EventHandler<object> tableDoubleClick;
        private readonly EventHandler<GridViewItem> gridViewItem_DoubleClick;

        // Controls
        private NDockPanel mainPanel;
        private AutoCompleteControl searchTextBox;
        private NLabel inLabel;
        private NComboBox fieldsDropDown;
        private GridView gridView;
        private TableListView tableListView;
        private CImageSecondaryButton gridViewButton;
        private CImageSecondaryButton tableListViewButton;
        private NStackPanel firstRowStackPanel;
        private NStackPanel secondRowStackPanel;
        private NStackPanel secondRowRightSidePanel;
        private NStackPanel paginationStackPanel;
        private NStackPanel tablePanel;
        private NStackPanel quickFilterPanel;
        private QuickFilterControl quickFilter;
        private CImageSecondaryButton clearAllFilter;
        private PaginationControl pagination;
        private CH1Label noDataLabel;

        #endregion

        #region Constructors

        public CardHolderListControl(
            EventHandler<ContextMenuEventArgs> contextMenuClick = null,
            EventHandler<object> tableDoubleClick = null,
            EventHandler<GridViewItem> gridDoubleClick = null,
            Func<List<ContextMenuItemModelBase>> getRowRightClickList = null)
        {
            this.contextMenuClick = contextMenuClick;
            this.tableDoubleClick = tableDoubleClick;
            this.gridViewItem_DoubleClick = gridDoubleClick;

            // Widgets must exist before SetBindings and VerifyResetButton use them.
            this.InitializeComponents();
            this.SetBindings();
            this.VerifyResetButton();

            // Without a provider the default returns null, which leaves the grid without context
            // menus and turns off the table's.
            this.viewModel.GetRowRightClickList = getRowRightClickList ?? (() => null);

            this.viewModel.DisplayTypeChanged += ViewModel_DisplayTypeChanged;
        }
        #endregion Constructors
    }
}
