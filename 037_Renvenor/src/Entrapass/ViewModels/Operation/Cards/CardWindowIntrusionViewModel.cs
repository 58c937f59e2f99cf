/*
 * Backs a window that lists the tenants linked to a card for intrusion. The link command opens
 * tenant selection. A confirmed pick becomes a CardIntrusionViewModel, which is added to
 * DisplayedCardIntrusionItems unless its PkData is already there, and the list is then rebuilt in
 * sorted order. CanUnlinkCardIntrusionCommand follows SelectedCardIntrusionItem.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using ComponentModel = System.ComponentModel;
using Expressions = System.Linq.Expressions;
using Indeed.Commands;
using System.ComponentModel;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands.Cards;
using Renvenor.Entrapass.ViewModels.Configuration.Tenants;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class CardWindowIntrusionViewModel : ViewModelBase
    {

        public CardWindowIntrusionViewModel(IEnumerable<CardUserIntrusionInfo> intrusionList)
        {
            // The incoming entries are only stored here, while the displayed list starts as an
            // empty collection.
            CardUserIntrusionItems = intrusionList;
        }
        public IObservable<IEnumerable<CardIntrusionViewModel>> LoadIntrusionTenants()
        {
            // Completes at once without producing any list.
            return Observable.Empty<IEnumerable<CardIntrusionViewModel>>();
        }
        private IEnumerable<CardUserIntrusionInfo> CardUserIntrusionItems
        {
            get { return GetValue<IEnumerable<CardUserIntrusionInfo>>(() => CardUserIntrusionItems, Enumerable.Empty<CardUserIntrusionInfo>); }
            set { SetValue(() => CardUserIntrusionItems, value); }
        }
        public ObservableCollection<CardIntrusionViewModel> OriginalCardIntrusionItems
        {
            get { return GetValue(() => OriginalCardIntrusionItems, () => new ObservableCollection<CardIntrusionViewModel>()); }
            set { SetValue(() => OriginalCardIntrusionItems, value); }
        }
        public ObservableCollection<CardIntrusionViewModel> DisplayedCardIntrusionItems
        {
            get { return GetValue(() => DisplayedCardIntrusionItems, () => new ObservableCollection<CardIntrusionViewModel>()); }
            set { SetValue(() => DisplayedCardIntrusionItems, value); }
        }

        public CardIntrusionViewModel SelectedCardIntrusionItem
        {
            get { return GetValue(() => SelectedCardIntrusionItem, () => null); }
            set { SetValue(() => SelectedCardIntrusionItem, value); }
        }
        public ICommand ShowLinkCardIntrusionCommand
        {
            get
            {
                // The command comes from CommandProvider under this name. Its execute step opens
                // tenant selection for Owner, and the callback handles the result.
                return CommandProvider.GetAsync<WindowResultArgs>("ShowLinkCardIntrusionCommand", builder =>
                builder.Execute(() => new SelectTenantCommand(Owner).Apply()).Callback(response =>
                {
                    var tenantViewModel = response.Value as TenantViewModel;
                    // Only a Yes answer carrying a TenantViewModel is acted on, and any other
                    // result leaves the list unchanged.
                    if (response.WindowResult == WindowResult.Yes&&tenantViewModel !=null)
                    {
                        // The tenant's PkData doubles as the ComponentId, and PanelId is an empty
                        // string.
                        var newCardIntrusionViewModel = new CardIntrusionViewModel(new CardUserIntrusionInfo { ComponentId = tenantViewModel.PkData, PanelId = "" },
                            tenantViewModel.Description, tenantViewModel.PkData, tenantViewModel.TenantGroupDescription, tenantViewModel.TenantGroupId);

                        // Ignores a tenant whose PkData is already listed.
                        if (DisplayedCardIntrusionItems.All(x => x.PkData != newCardIntrusionViewModel.PkData))
                        {
                            DisplayedCardIntrusionItems.Add(newCardIntrusionViewModel);
                            // Replaces the collection instead of sorting it in place, ordering by
                            // group description and then by tenant description, so entries (B, Y)
                            // and (A, X) become (A, X), (B, Y).
                            DisplayedCardIntrusionItems = new ObservableCollection<CardIntrusionViewModel>(DisplayedCardIntrusionItems.OrderBy(x => x.TenantGroupDescription).ThenBy(x => x.TenantDescription));

                        }
                    }
                }));
            }
        }
        public IObservable<bool> CanUnlinkCardIntrusionCommand
        {
            // Emits false first. After that, each change of SelectedCardIntrusionItem yields true
            // only when an item is selected and its PkData is not null or empty.
            get { return this.ObserveProperties(() => SelectedCardIntrusionItem).Select(_ => SelectedCardIntrusionItem != null && !String.IsNullOrEmpty(SelectedCardIntrusionItem.PkData)).StartWith(false); }
        }
        public ICommand UnlinkCardIntrusionCommand
        {
            get { return null; }
        }
    }

}
