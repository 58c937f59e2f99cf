/*
 * Loads one card found by a global search and builds a flat list of door and schedule view models
 * showing where that card grants access. The constructor resolves the owning account. Initialize
 * then fetches the card and expands each primary and secondary access level, plus each direct
 * door-access entry, into CardAccessLevelItemViewModel objects by joining the site's doors and
 * schedules. The per-site helpers return observables that are merged and gathered with ToList, so
 * the final list is published only after every inner query completes. The edit command stays
 * disabled until Initialize has set CardInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using Indeed.Commands;
using Indeed.Services;
using Funq;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Operation.Cards;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Business.Queries.Schedules;
using Renvenor.Entrapass.Business.Queries.Operators;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Business.Queries.AccessLevels;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.GlobalSearch;
using Renvenor.Entrapass.ViewModels.Operation;

namespace Renvenor.Entrapass.ViewModels.GlobalSearch
{
    public class GlobalFindCardViewModel : ViewModelBase
    {
        public AccountInfo AccountInfo
        {
            get { return GetValue(() => AccountInfo); }
            private set { SetValue(() => AccountInfo, value); }
        }

        public GlobalFindCardInfo GlobalFindCardInfo
        {
            get { return GetValue(() => GlobalFindCardInfo); }
            private set { SetValue(() => GlobalFindCardInfo, value); }
        }

        public CardInfo CardInfo
        {
            get { return GetValue(() => CardInfo); }
            private set { SetValue(() => CardInfo, value); }
        }

        /// <summary>
        /// Replaced as a whole by Initialize once all access-level and door-access queries have
        /// completed; unset until then.
        /// </summary>
        public IEnumerable<CardAccessLevelItemViewModel> CardAccessLevelItemViewModels
        {
            get { return GetValue(() => CardAccessLevelItemViewModels); }
            private set { SetValue(() => CardAccessLevelItemViewModels, value); }
        }

        public GlobalFindCardViewModel(GlobalFindCardInfo globalFindCardInfo)
        {
            GlobalFindCardInfo = globalFindCardInfo;

            // Blocks until the account list arrives. The numeric AccountId is compared as an
            // invariant-culture string; no match gives null, while more than one match makes
            // SingleOrDefault throw.
            AccountInfo = new LoadAccountsQuery(RenvenorContext).Execute().Wait().SingleOrDefault(
                x => x.ID == globalFindCardInfo.AccountId.ToString(CultureInfo.InvariantCulture));
        }

        public void Initialize()
        {
            // Fetched synchronously first because the site list is used both to filter access
            // levels and to hand the matching site to each per-level query.
            var gatewaySites = RenvenorContext.GetGatewaySiteInfos.Wait();

            // Cleared in the Subscribe callback when the combined list is emitted.
            IsBusy = true;

            // Only CardDTO results become a CardInfo, which is stored before expansion so the
            // command can enable. Access levels whose GatewaySiteId is not a known site are
            // dropped: levels on sites A and B with only A known yield items from A only. Each
            // level's lists are merged, gathered and flattened, then merged with the door-access
            // list and flattened again. With no access levels, the empty merge completes at once
            // and contributes an empty list.
            new GetCardQuery(RenvenorContext, GlobalFindCardInfo.Id.ToString(CultureInfo.InvariantCulture)).Execute().AttachErrorHandling(this)
                .OfType<CardDTO>()
                .Select(dto => new CardInfo(dto))
                .Do(cardInfo => CardInfo = cardInfo)
                .SelectMany(cardInfo => Observable
                    .Merge(cardInfo.CardAccessLevels.Where(cal => gatewaySites.Any(g => g.Id == cal.GatewaySiteId)).Select(cal => GetCardAccessLevelItemsObservable(cal, gatewaySites.SingleOrDefault(g => g.Id == cal.GatewaySiteId)))).ToList()
                    .Select(x => x.SelectMany(a => a))
                    .Merge(
                    GetCardAccessLevelItemsForCardDoorAccessListObservable(cardInfo))
                    .ToList()
                    .Select(x => x.SelectMany(a => a)))
                .Do(x => CardAccessLevelItemViewModels = x.ToList())
                .Subscribe(_ => IsBusy = false)
                .DisposeWith(HardDisposable);
        }

        /// <summary>
        /// Emits one list after every door-access entry's lookup completes; an empty
        /// CardDoorAccessList gives an empty list.
        /// </summary>
        public IObservable<IEnumerable<CardAccessLevelItemViewModel>> GetCardAccessLevelItemsForCardDoorAccessListObservable(CardInfo cardInfo)
        {
            return cardInfo.CardDoorAccessList
                .Select(GetCardAccessLevelItem).Merge()
                .ToList();
        }

        public IObservable<CardAccessLevelItemViewModel> GetCardAccessLevelItem(CardDoorAccessInfo cardDoorAccessInfo)
        {
            // Single throws if the entry's SiteId matches no known site, or more than one.
            var gatewaySiteInfo = RenvenorContext.GetGatewaySiteInfos.Wait().Single(g => g.Id == cardDoorAccessInfo.SiteId);
            // Pairs the site's door and schedule lists; Take(1) keeps only the first pairing, so
            // each entry yields one view model. Door or schedule is null when no ID matches; the
            // schedule ID is compared as an invariant-culture string.
            return ObservableExtensions.CombineLatest(
                GetDoorsBySiteObservable(gatewaySiteInfo),
                GetSchedulesBySiteObservable(gatewaySiteInfo))
                .Select(x => new CardAccessLevelItemViewModel(gatewaySiteInfo,
                    x.Item1.SingleOrDefault(door => door.ID == cardDoorAccessInfo.DoorId),
                    x.Item2.SingleOrDefault(schedule => schedule.ID.ToString(CultureInfo.InvariantCulture) == cardDoorAccessInfo.ScheduleId)))
                .Take(1);
        }

        /// <summary>
        /// Merges two streams: items from the primary access level and, flattened into one list,
        /// items from each of its secondary access levels via the string overload.
        /// </summary>
        public IObservable<IEnumerable<CardAccessLevelItemViewModel>> GetCardAccessLevelItemsObservable(CardAccessLevelInfo cardAccessLevelInfo, GatewaySiteInfo gatewaySiteInfo)
        {
            // Items whose ScheduleID is "0" are skipped, so three items with one "0" yield two
            // view models. Each remaining item is joined to the site's door by DoorID and to its
            // schedule by ID, null where none matches.
            return Observable.Merge(
                ObservableExtensions.CombineLatest(
                    GetDoorsBySiteObservable(gatewaySiteInfo),
                    GetSchedulesBySiteObservable(gatewaySiteInfo),
                    GetAccessLevelByIdObservable(cardAccessLevelInfo.AccessLevelId))
                    .Select(tuple => tuple.Item3.AccessLevelItems.Where(ali => ali.ScheduleID != "0")
                        .Select(ali => new CardAccessLevelItemViewModel(gatewaySiteInfo, tuple.Item1.SingleOrDefault(d => d.ID == ali.DoorID), tuple.Item2.SingleOrDefault(x => x.ID.ToString() == ali.ScheduleID)))),
                Observable.Merge(cardAccessLevelInfo.CardSecondaryAccessLevels.Select(x => GetCardAccessLevelItemsObservable(x.AccessLevelId, gatewaySiteInfo))).ToList().Select(x => x.SelectMany(a=>a)));
        }

        /// <summary>
        /// Same join and "0" filter as the primary level, but secondary levels are not followed
        /// further, so expansion stops one level deep.
        /// </summary>
        public IObservable<IEnumerable<CardAccessLevelItemViewModel>> GetCardAccessLevelItemsObservable(string secondaryCardAccessLevelId, GatewaySiteInfo gatewaySiteInfo)
        {
            return ObservableExtensions.CombineLatest(
                    GetDoorsBySiteObservable(gatewaySiteInfo),
                    GetSchedulesBySiteObservable(gatewaySiteInfo),
                    GetAccessLevelByIdObservable(secondaryCardAccessLevelId))
                .Select(tuple => tuple.Item3.AccessLevelItems.Where(ali => ali.ScheduleID != "0")
                    .Select(ali => new CardAccessLevelItemViewModel(gatewaySiteInfo, tuple.Item1.SingleOrDefault(d => d.ID == ali.DoorID), tuple.Item2.SingleOrDefault(x => x.ID.ToString() == ali.ScheduleID))));
        }

        public IObservable<IEnumerable<LightComponentOfDoorInfo>> GetDoorsBySiteObservable(GatewaySiteInfo gatewaySiteInfo)
        {
            var command = new LoadSingleDoorsForSiteQuery(
                gatewaySiteInfo,
                false, 
                RenvenorContext);
            return command.Execute();
        }

        public IObservable<IEnumerable<LightComponentOfScheduleInfo>> GetSchedulesBySiteObservable(GatewaySiteInfo gatewaySiteInfo)
        {
            // Cast throws on any other result type; a response with null Items becomes an empty
            // list rather than null.
            return new LoadSchedulesQuery(gatewaySiteInfo.Id, RenvenorContext).Execute().AttachErrorHandling(this)
                .Cast<ArrayOfLightComponentOfSchedule>()
                .Select(schedules => schedules.Items == null ? new List<LightComponentOfScheduleInfo>() :
                    schedules.Items.Select(s => new LightComponentOfScheduleInfo(s)).ToList());
        }

        public IObservable<AccessLevelInfo> GetAccessLevelByIdObservable(string id)
        {
            // The query takes a component object, so the bare id is wrapped; only AccessLevelDTO
            // results pass the OfType filter, and anything else is dropped.
            var loadAccessLevelByIdQuery = new LoadAccessLevelByIdQuery(new LightComponentOfAccessLevelInfo{Id=id}, RenvenorContext);
            var observable = loadAccessLevelByIdQuery.Execute().AttachErrorHandling(this)
                .OfType<AccessLevelDTO>();
            return observable.Select(x => new AccessLevelInfo(x, false));
        }

        public ICommand GoToCardCommand
        {
            get
            {
                // Opens the card dialog in edit mode for the currently loaded CardInfo; CanExecute
                // follows changes to CardInfo and is true only once it is non-null.
                return CommandProvider.GetAsync<WindowResultArgs>(
                    "GoToCardCommand",
                    builder => builder.Execute(() => ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(
                                WindowType.CardActions,
                                new CardWindowViewModel(CardInfo, ChildWindowMode.Edit) { HelpKey = "EditCardWindow" }))
                    .CanExecute(this.ObserveProperty(() => CardInfo).Select(x => x != null)));
            }
        }

    }
}
