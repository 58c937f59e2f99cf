/*
 * Three selection steps of the users report, one each for access levels, card types and doors,
 * each moving on to its matching transfert step. Each NextStep fills in a default comma-separated
 * field list when none was chosen. It then passes on the built card query, that field list, the
 * shared filter-item stream, the key selector and the filter description.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Selections
{
    public class UsersSelectionByAccessLevelsReportViewModel : UsersSelectionReportViewModel<CardByAccessLevelInfo>
    {
        public UsersSelectionByAccessLevelsReportViewModel(IObservable<IEnumerable<CardByAccessLevelInfo>> asyncFilterItems, Func<CardByAccessLevelInfo, string> keySelector) : base(asyncFilterItems, keySelector)
        {
        }

        public override ReportStepViewModel NextStep()
        {
            // A null Configuration means no fields were picked, so a default set is used. That
            // default also reaches the transfert step, which scales its entry limit by the field
            // count.
            if (Configuration == null)
                Configuration = "UserName,CardNumber,FkCardType";
            return new UsersTransfertByAccessLevelReportViewModel(BuildQuery(), Configuration, AsyncFilterItems, KeySelector, BuildFilterDetail());
        }
    }

    public class UsersSelectionByCardTypeReportViewModel : UsersSelectionReportViewModel<CardByCardTypeInfo>
    {
        public UsersSelectionByCardTypeReportViewModel(IObservable<IEnumerable<CardByCardTypeInfo>> asyncFilterItems, Func<CardByCardTypeInfo, string> keySelector) : base(asyncFilterItems, keySelector)
        {
            // Grouping card types is switched off for this report, which is already split by card
            // type.
            IsGroupCardTypesSelectionEnabled = false;
        }

        public override ReportStepViewModel NextStep()
        {
            if (Configuration == null)
                Configuration = "UserName,CardNumber";
            return new UsersTransfertByCardTypeReportViewModel(BuildQuery(), Configuration, AsyncFilterItems, KeySelector, BuildFilterDetail());
        }
    }

    public class UsersSelectionByDoorsReportViewModel : UsersSelectionReportViewModel<CardByDoorInfo>
    {
        public UsersSelectionByDoorsReportViewModel(IObservable<IEnumerable<CardByDoorInfo>> asyncFilterItems, Func<CardByDoorInfo, string> keySelector) : base(asyncFilterItems, keySelector)
        {
        }

        public override ReportStepViewModel NextStep()
        {
            if (Configuration == null)
                Configuration = "UserName,CardNumber,FkCardType";
            return new UsersTransfertByDoorsReportViewModel(BuildQuery(), Configuration, AsyncFilterItems, KeySelector, BuildFilterDetail());
        }
    }
}
