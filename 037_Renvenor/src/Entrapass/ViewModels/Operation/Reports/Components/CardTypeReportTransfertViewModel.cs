/*
 * Loads the doors tied to the chosen card types and passes them to the card-type results step. The
 * constructor maps each card type to its ID and runs the query, keeping a list copy of the result.
 * It flags results over MAX_REPORT_ENTRIES, clears the busy state and advances after 200 ms.
 * NextStep reads the kept list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Doors;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class CardTypeReportTransfertViewModel : ReportTransfertViewModel
    {
        private IEnumerable<DoorByCardTypeInfo> doorByCardTypeInfos;

        public override ReportStepViewModel NextStep()
        {
            return new ComponentListDoorsByCardTypeResultViewModel(doorByCardTypeInfos);
        }

        public CardTypeReportTransfertViewModel(IEnumerable<CardTypeDataRowInfo> cardTypes)
        {
            SetIndeterminateMessage();
            IsBusy = true;
            new LoadDoorsByCardTypeIdsQuery(RenvenorContext,
                cardTypes.Select(cardType => cardType.ID).ToArray()).Execute()
                .Do(items => doorByCardTypeInfos = items.ToList())
                .If(items => items.Count() > MAX_REPORT_ENTRIES,
                    _ => SetReportTooBigForPrintMessage())
                .Do(_ => IsBusy = false)
                .Do(_ => SetCompletedMessage())
                .Delay(TimeSpan.FromMilliseconds(200))
                .Do(_ => GoToNextStep())
                .Subscribe()
                .DisposeWith(HardDisposable);
        }
    }
}
