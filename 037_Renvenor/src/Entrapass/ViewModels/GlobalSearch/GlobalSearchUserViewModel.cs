/*
 * Backs a global user search: two text criteria gate a search command that runs a card query and
 * replaces the result list with one view model per card found. Picking a result triggers that
 * result's Initialize once the selection has stayed put for half a second. A second view model
 * pairs a door, a gateway site and a schedule, loads the schedule on demand and offers a command
 * that unlocks the door.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Commands.Doors;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Indeed;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Indeed.Utils;

namespace Renvenor.Entrapass.ViewModels.GlobalSearch
{
    public class GlobalSearchUserViewModel : ViewModelBase
    {
        /// <summary>
        /// Defaults to an empty string, so the length checks in CanExecuteSearchCommand never see
        /// null from the getter.
        /// </summary>
        public string UsernameCriteria
        {
            get { return GetValue(() => UsernameCriteria, () => String.Empty); }
            set { SetValue(() => UsernameCriteria, value); }
        }

        public string InformationCriteria
        {
            get { return GetValue(() => InformationCriteria, () => String.Empty); }
            set { SetValue(() => InformationCriteria, value); }
        }
        

        /// <summary>
        /// Only SearchCommand replaces this list, always with a new list rather than changing the
        /// old one.
        /// </summary>
        public List<GlobalFindCardViewModel> GlobalFindCardInfos
        {
            get { return GetValue(() => GlobalFindCardInfos); }
            private set { SetValue(() => GlobalFindCardInfos, value); }
        }
        public GlobalFindCardViewModel SelectedGlobalFindCardInfo
        {
            get { return GetValue(() => SelectedGlobalFindCardInfo); }
            set { SetValue(() => SelectedGlobalFindCardInfo, value); }
        }

        public CardAccessLevelItemViewModel SelectedCardAccessLevelItemViewModel
        {
            get { return GetValue(() => SelectedCardAccessLevelItemViewModel); }
            set { SetValue(() => SelectedCardAccessLevelItemViewModel, value); }
        }
        

        /// <summary>
        /// Throttle waits until the selection has been stable for 500 ms, so scrolling quickly
        /// through results initializes only the last one picked. Clearing the selection is ignored,
        /// and the subscription lives until HardDisposable is disposed.
        /// </summary>
        public GlobalSearchUserViewModel()
        {
            this.ObserveProperty(() => SelectedGlobalFindCardInfo)
                .Throttle(TimeSpan.FromMilliseconds(500))
                .Where(x => x != null)
                .Do(x => x.Initialize()).
                    Subscribe().DisposeWith(this.HardDisposable);
        }

        /// <summary>
        /// Worked cases: username "ab" with empty information gives true; "ab" with "x" gives
        /// false; "a" gives false whatever the information holds. StartWith(false) keeps the
        /// command disabled until a criteria property first changes.
        /// </summary>
        public IObservable<Boolean> CanExecuteSearchCommand
        {
            get
            {
                return
                    this.ObserveProperties(
                        () => UsernameCriteria,
                        () => InformationCriteria)
                        .Select(_ =>
                            // Requirement: at least 2 chars
                            !string.IsNullOrEmpty(UsernameCriteria) && UsernameCriteria.Length >= 2 &&
                            (InformationCriteria.Length == 0 || InformationCriteria.Length >= 2)).StartWith(false);
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return
                    CommandProvider.GetAsync(
                        builder =>
                            builder.Execute(() =>
                                {
                                    // Marked busy before the query starts; the flag is cleared
                                    // only when a result arrives on the sequence below.
                                    IsBusy = true;
                                    var query =
                                        new GetGlobalFindCardsQuery(
                                            RenvenorContext,UsernameCriteria, 10, "0", "0", InformationCriteria);
                                    // Each result set is projected into new
                                    // GlobalFindCardViewModel instances, and these replace
                                    // GlobalFindCardInfos wholesale, dropping the previous list
                                    // and its selection targets.
                                    return query.Execute()
                                                .AttachErrorHandling(this).Do(_ => IsBusy = false)
                                                .Do(
                                                    globalFindCardInfos =>
                                                    GlobalFindCardInfos =
                                                    globalFindCardInfos.Select(
                                                        x => new GlobalFindCardViewModel(x)).ToList())
                                                .AsAsyncData();
                                }).CanExecute(CanExecuteSearchCommand));
            }
        }
    }

    /// <summary>
    /// Holds one door, site and schedule combination; all three are set only in the constructor.
    /// </summary>
    public class CardAccessLevelItemViewModel : ViewModelBase
    {
        public LightComponentOfDoorInfo LightComponentOfDoorInfo
        {
            get { return GetValue(() => LightComponentOfDoorInfo); }
            private set { SetValue(() => LightComponentOfDoorInfo, value); }
        }

        public GatewaySiteInfo GatewaySiteInfo
        {
            get { return GetValue(() => GatewaySiteInfo); }
            private set { SetValue(() => GatewaySiteInfo, value); }
        }      

        public LightComponentOfScheduleInfo LightComponentOfScheduleInfo
        {
            get { return GetValue(() => LightComponentOfScheduleInfo); }
            private set { SetValue(() => LightComponentOfScheduleInfo, value); }
        }

        public CardAccessLevelItemViewModel(GatewaySiteInfo gatewaySiteInfo, LightComponentOfDoorInfo door, LightComponentOfScheduleInfo schedule)
        {
            LightComponentOfDoorInfo = door;
            GatewaySiteInfo = gatewaySiteInfo;
            LightComponentOfScheduleInfo = schedule;
        }

        /// <summary>
        /// Builds and executes a schedule load query for this item's schedule with error handling
        /// attached, then casts the resulting sequence to ScheduleInfo.
        /// </summary>
        public void Initialize()
        {
            new Business.Queries.Schedules.LoadScheduleQuery(
                LightComponentOfScheduleInfo, RenvenorContext)
                .Execute().AttachErrorHandling(this).Cast<ScheduleInfo>();
        }

        public ICommand UnlockDoorCommand
        {
            get
            {
                // Int32.Parse throws if the door ID is not a plain integer string. The elevator
                // flag is passed along so the unlock command can tell elevators from doors. The
                // command stays disabled while no door info is set.
                return CommandProvider.GetAsync(builder => builder.Execute(() =>  new UnlockDoorModelCommand(Int32.Parse(LightComponentOfDoorInfo.ID),LightComponentOfDoorInfo.IsElevator, RenvenorContext, "")
                                                           .Execute()
                                                           .AttachErrorHandling(this)
                                                           .AsAsyncData())
                    .CanExecute(this.ObserveProperty(() => LightComponentOfDoorInfo).Select(x => x != null)));
            }
        }

    }
}
