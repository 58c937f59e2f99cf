/*
 * Builds the card holder list screen: a CardHolderListControl with Add, Import and Export buttons
 * in its first row, plus a row menu and an open action that lead to the editor. Every path into
 * the editor goes through OpenCardHolderAsync, which loads a CardHolderViewModel before it pushes
 * the CardHolder view. The list control reports table or grid mode through GridViewActive, which
 * SetTabViewSize reads, and the list view model removes deleted rows through DeleteSelectedRow.
 */
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// The Cardholder menu's screen: the card holder list (table or picture grid, search, quick
    /// filters, pages) with its row menu, and the import and export wizards.
    /// </summary>
    public class CardholderMainView : TabViewBase
    {
        private readonly CardholderMainViewModel viewModel;
        private NDockPanel mainPanel;
        private CardHolderListControl listControl;
        private NButton addButton;
        private NButton importButton;
        private NButton exportButton;
        /// <summary>
        /// Starts in grid mode; updated from the list control's GridViewActive event.
        /// </summary>
        private bool gridViewActive = true;

        public CardholderMainView()
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Cardholder))
        {
            Title = SR.Cardholder;
            Help = GetHelpFilePath.CardsView;
            IsScrollable = true;
            viewModel = new CardholderMainViewModel();
            // The row menu reads ReadOnly when it is built, so it is checked first.
            viewModel.CheckHasReadOnly();
            // The lambda reads the listControl field only when the event fires, not when it is
            // subscribed.
            viewModel.DeleteSelectedRow += (sender, item) => listControl.RemoveRow(item);
            InitializeComponents();
        }

        public CardHolderListControl ListControl => listControl;

        public CardholderMainViewModel ViewModel => viewModel;

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// The grid scrolls in the view, so it gets the height it needs; the table sizes itself.
        /// </summary>
        public void SetTabViewSize(double desiredContentHeight)
        {
            if (gridViewActive)
            {
                ForceContentSize(0, desiredContentHeight);
            }
            else
            {
                ForceContentSize(0, 0);
            }
        }

        private async void ContextMenuClick(object sender, ContextMenuEventArgs e)
        {
            var item = listControl.SelectedCard;
            // Menu clicks with no selected row do nothing.
            if (item == null)
            {
                return;
            }

            // Each menu item carries its RowRightClickItem in Tag; View, Edit and Duplicate differ
            // only in the duplicating and readOnly flags passed to the editor.
            switch ((RowRightClickItem)e.Item.Tag)
            {
                case RowRightClickItem.View:
                    await OpenCardHolderAsync(item.Model.Id.Value, false, true);
                    break;
                case RowRightClickItem.Edit:
                    await OpenCardHolderAsync(item.Model.Id.Value, false, false);
                    break;
                case RowRightClickItem.Duplicate:
                    await OpenCardHolderAsync(item.Model.Id.Value, true, false);
                    break;
                case RowRightClickItem.LastTransactions:
                    LastTransactionsView.Show(item.Model);
                    break;
                case RowRightClickItem.Delete:
                    await viewModel.DeleteCardHolderAsync(item, CancellationToken);
                    break;
            }
        }

        /// <summary>
        /// Opens the editor of the card holder read from the server, or of a new one (id 0).
        /// </summary>
        public async Task<CardHolder> OpenCardHolderAsync(int cardId, bool duplicating, bool readOnly)
        {
            var editorViewModel = new CardHolderViewModel(new CardModel { Id = cardId }, duplicating);
            // Loading comes before the push, so the editor is built from the server copy; for id 0
            // no holder is read.
            await editorViewModel.LoadAsync(CancellationToken);
            // OR-ing only adds restriction: an operator without Modify stays read-only even when
            // readOnly is false.
            editorViewModel.ReadOnly |= readOnly;
            CardHolder editor = null;
            // editor is assigned inside the factory given to PushView; the method returns whatever
            // that variable holds once PushView returns.
            Navigation.PushView(() => editor = new CardHolder(editorViewModel));
            return editor;
        }

        private async void OpenSelectedCardHolder(object sender, object item)
        {
            if (listControl.SelectedCard != null)
            {
                // The list view model's ReadOnly is passed on as the editor's readOnly flag.
                await OpenCardHolderAsync(listControl.SelectedCard.Model.Id.Value, false, viewModel.ReadOnly);
            }
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel { Margins = new NMargins(20, 10, 20, 20) };

            // OpenSelectedCardHolder serves two row actions; the last argument lets the control
            // ask the view model for the row menu entries.
            listControl = CreateControl(() => new CardHolderListControl(ContextMenuClick, OpenSelectedCardHolder, (sender, item) => OpenSelectedCardHolder(sender, item), viewModel.GetRowRightClickList));
            listControl.GridViewActive += (sender, active) => gridViewActive = active;
            listControl.Initialize();

            // Add and Import depend on CanSaveAs; Export is always enabled.
            addButton = new CSecondaryButton(SR.AddCardholder) { Enabled = viewModel.CanSaveAs };
            // Id 0 opens an empty editor for a new card holder.
            addButton.Click += async arg => await OpenCardHolderAsync(0, false, false);
            importButton = new CSecondaryButton(SR.Import);
            importButton.Click += arg => Navigation.PushView(() =>
            {
                // The wizard's Finish (and Cancel) raise Import_Pop: the list shows what was imported.
                var import = new CardHolderImportView();
                import.Import_Pop += async (sender, e) => await listControl.RefreshDataSource();
                return import;
            });
            exportButton = new CSecondaryButton(SR.Export);
            exportButton.Click += arg => Navigation.PushView(() => new CardHolderExportView());
            importButton.Enabled = viewModel.CanSaveAs;
            listControl.FirstRowStackPanel.Add(addButton);
            listControl.FirstRowStackPanel.Add(importButton);
            listControl.FirstRowStackPanel.Add(exportButton);

            mainPanel.Add(listControl, ENDockArea.Center);
        }
    }
}
