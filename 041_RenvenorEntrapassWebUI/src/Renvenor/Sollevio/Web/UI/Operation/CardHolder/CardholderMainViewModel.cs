/*
 * Backs the cardholder list screen. The constructor turns the operator's card rights into the
 * CanSaveAs and CanDelete flags. GetRowRightClickList builds the row context menu once and caches
 * it, setting each item's Enabled from the operator's rights. It then calls InitializeAccessRight,
 * which hides or disables items according to the visibility rights. ReadOnly is read while the
 * menu is built, so CheckHasReadOnly has to run before the first GetRowRightClickList call for the
 * View item to reflect it. Deleting goes through the cardholder service and then raises
 * DeleteSelectedRow so the view can drop the row.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class CardholderMainViewModel : ViewModelBase
    {
        public List<ContextMenuItemModelBase> RightClickList { get; private set; }
        public ContextMenuItemModel EditContextMenuItem { get; private set; }
        public ContextMenuItemModel ViewContextMenuItem { get; private set; }
        public ContextMenuItemModel LastTransactionsContextMenuItem { get; private set; }
        public ContextMenuItemModel PrintBadgeContextMenuItem { get; private set; }
        public ContextMenuItemModel DuplicateContextMenuItem { get; private set; }
        public ContextMenuItemModel DeleteContextMenuItem { get; private set; }

        /// <summary>
        /// Raised with the deleted row after the service delete completes, with a null sender.
        /// </summary>
        public event EventHandler<CardholderListItemViewModel> DeleteSelectedRow;

        public CardholderMainViewModel()
        {
            // A flag test that needs every bit of AccessExtendedRights.New set in CardRight.
            // CanDelete below works the same way with Delete.
            CanSaveAs = (this.ApplicationContext.SmartService.Operator.CardRight & AccessExtendedRights.New) == AccessExtendedRights.New;
            CanDelete = (this.ApplicationContext.SmartService.Operator.CardRight & AccessExtendedRights.Delete) == AccessExtendedRights.Delete;
        }

        public bool CanSaveAs
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        public bool CanDelete
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        public bool IsPrintBadgeEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        public bool ReadOnly
        {
            get => GetProperty<bool>();
            set => SetProperty<bool>(value);
        }

        public List<ContextMenuItemModelBase> GetRowRightClickList()
        {
            // Once built, the list and its items are reused as they are. Later changes to ReadOnly
            // or to the operator's rights do not rebuild them.
            if (RightClickList != null)
                return RightClickList;
            RightClickList = new List<ContextMenuItemModelBase>();
            ViewContextMenuItem = new ContextMenuItemModel(SR.View)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Cardholder),
                Tag = RowRightClickItem.View,
                Enabled = ReadOnly
            };
            EditContextMenuItem = new ContextMenuItemModel(SR.Edit)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Edit),
                Tag = RowRightClickItem.Edit,
                Enabled = (Operator.CardRight & AccessExtendedRights.Edit) == AccessExtendedRights.Edit
            };
            LastTransactionsContextMenuItem = new ContextMenuItemModel(SR.LastTransactions)
            {
                Icon = new CImageBoxVariable(Resources.CResources.Image_Various_last_transaction_normal_small_png)
                {
                    InverseImage = Resources.CResources.Image_Various_last_transaction_inverse_small_png
                },
                Tag = RowRightClickItem.LastTransactions,
                Enabled = Operator.LastTransactionRight == AccessSimpleRights.Enabled
            };

            PrintBadgeContextMenuItem = new ContextMenuItemModel(SR.PrintBadge)
            {
                Icon = new CImageBoxVariable(Resources.CResources.Image_Various_print_normal_small_png)
                {
                    InverseImage = Resources.CResources.Image_Various_print_inverse_small_png
                },
                Tag = RowRightClickItem.PrintBadge,
                Enabled = Operator.PrintBadgeRight == AccessSimpleRights.Enabled
            };

            DuplicateContextMenuItem = new ContextMenuItemModel(SR.Duplicate)
            {
                Icon = new CImageBoxVariable(Resources.CResources.Image_Various_duplicate_normal_small_png)
                {
                    InverseImage = Resources.CResources.Image_Various_duplicate_inverse_small_png
                },
                Tag = RowRightClickItem.Duplicate,
                Enabled = (Operator.CardRight & AccessExtendedRights.New) == AccessExtendedRights.New
            };

            DeleteContextMenuItem = new ContextMenuItemModel(SR.Delete)
            {
                Icon = new CImageBoxVariable(Resources.CResources.Image_Various_bin_normal_small_png)
                {
                    InverseImage = Resources.CResources.Image_Various_bin_inverse_small_png
                },
                Tag = RowRightClickItem.Delete,
                Enabled = (Operator.CardRight & AccessExtendedRights.Delete) == AccessExtendedRights.Delete
            };

            // The order of these Add calls is the order in which the items appear in the menu.
            RightClickList.Add(ViewContextMenuItem);
            RightClickList.Add(EditContextMenuItem);
            RightClickList.Add(LastTransactionsContextMenuItem);
            RightClickList.Add(PrintBadgeContextMenuItem);
            RightClickList.Add(DuplicateContextMenuItem);
            RightClickList.Add(DeleteContextMenuItem);
            // This has to run after the items are created, because it changes their Visibility and
            // Enabled in place. On an earlier call the item properties would still be null.
            InitializeAccessRight();
            return RightClickList;
        }

        public async Task<CardModel> GetCardModel(int cardId, CancellationToken cancellationToken)
        {
            // The service result is passed through unchanged.
            return await ApplicationContext.CardholderService.GetAsync(cardId, cancellationToken);
        }

        public async Task DeleteCardHolderAsync(CardholderListItemViewModel model, CancellationToken cancellationToken)
        {
            // A cancelled token ends the delete quietly through the catch below. Other exceptions
            // reach the caller.
            try
            {
                // Without delete rights the call returns with no message and no event.
                if (!CanDelete)
                {
                    return;
                }

                // A row without an Id is not deleted and no event is raised.
                if (model.Model.Id.HasValue)
                {
                    // Only cardholders with no LDAP unique ID are deleted. Any LDAP-linked
                    // cardholder gets an error dialog instead.
                    if (string.IsNullOrEmpty(model.Model.LDAPUniqueID))
                    {
                        await ApplicationContext.CardholderService.DeleteCardAsync(model.Model.Id.Value, cancellationToken);
                        DeleteSelectedRow.Invoke(null, model);
                    }
                    else
                    {
                        Renvenor.Entrapass.Web.UI.ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.CannotDeleteLDAPUser);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void InitializeAccessRight()
        {
            // Hide collapses the print badge item. Any other HideBadging value leaves it as built.
            if (Operator.HideBadging == SmartService.Client.Business.Models.VisibilityRights.Hide)
            {
                PrintBadgeContextMenuItem.Visibility = Nevron.Nov.UI.ENVisibility.Collapsed;
            }

            // Disable keeps the last transactions item visible but greys it out, while Hide
            // collapses it. For any other value, the Enabled state set from LastTransactionRight
            // stays.
            if (Operator.HideViewLast == SmartService.Client.Business.Models.VisibilityRights.Disable)
            {
                LastTransactionsContextMenuItem.Enabled = false;
            }
            else if(Operator.HideViewLast == SmartService.Client.Business.Models.VisibilityRights.Hide)
            {
                LastTransactionsContextMenuItem.Visibility = Nevron.Nov.UI.ENVisibility.Collapsed;
            }
        }

        public void CheckHasReadOnly()
        {
            // Read-only applies only when the ReadOnly flag is set and none of Delete,
            // AccessLevel, DutyCode, New or Edit is. For example, ReadOnly combined with Edit
            // gives false.
            if (Operator.CardRight.HasFlag(AccessExtendedRights.ReadOnly) &&
                !Operator.CardRight.HasFlag(AccessExtendedRights.Delete) &&
                !Operator.CardRight.HasFlag(AccessExtendedRights.AccessLevel) &&
                !Operator.CardRight.HasFlag(AccessExtendedRights.DutyCode) &&
                !Operator.CardRight.HasFlag(AccessExtendedRights.New) &&
                !Operator.CardRight.HasFlag(AccessExtendedRights.Edit))
            {
                ReadOnly = true;
            }
            else
            {
                ReadOnly = false;
            }
        }
    }
}
