/*
 * Loads the doors for a chosen set of access levels and hands them to the next report step. The
 * constructor starts the query at once and stores the result, then pauses 200 ms and advances.
 * NextStep wraps the stored result in the results view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Doors;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class AccessLevelReportTransfertViewModel : ReportTransfertViewModel
    {
        /// <summary>
        /// Set by the query pipeline in the constructor and null until it emits. NextStep reads it,
        /// so the field must be filled before GoToNextStep runs.
        /// </summary>
        private IEnumerable<DoorByAccessLevelInfo> doorByAccessLevelInfos;

        public override ReportStepViewModel NextStep()
        {
            return new ComponentListDoorsByAccessLevelResultViewModel(doorByAccessLevelInfos);
        }

        public AccessLevelReportTransfertViewModel(IEnumerable<LightComponentOfAccessLevelInfo> accessLevels)
        {
            SetIndeterminateMessage();
            IsBusy = true;
            new LoadDoorByAccessLevelIdsQuery(RenvenorContext, accessLevels.Select(al => al.Id).ToArray()).Execute()
                .Do(items => doorByAccessLevelInfos = items)
                .If(items => items.Count() > MAX_REPORT_ENTRIES, _ => SetReportTooBigForPrintMessage())
                .Do(_ => IsBusy = false)
                .Do(_ => SetCompletedMessage())
                .Delay(TimeSpan.FromMilliseconds(200))
                .Do(_ => GoToNextStep())
                .Subscribe()
                .DisposeWith(HardDisposable);
        }
    }
}
