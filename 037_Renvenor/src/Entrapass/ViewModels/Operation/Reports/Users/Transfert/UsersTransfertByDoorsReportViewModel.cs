/*
 * Door variant of the generic transfer step. Every constructor argument goes unchanged to the
 * base, and NextStep builds a door result report from the base's Items, ExtendedFields and
 * filterDetails.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Queries;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
	public class UsersTransfertByDoorsReportViewModel : UsersTransfertReportViewModel<CardByDoorInfo>
	{
		public UsersTransfertByDoorsReportViewModel(LoadPaginatedCardsQuery cardsQuery, string extendedFields, IObservable<IEnumerable<CardByDoorInfo>> asyncFilterItems, Func<CardByDoorInfo, string> keySelector, string filterDetails) : base(cardsQuery, extendedFields, asyncFilterItems, keySelector, filterDetails)
		{
		}

		public override ReportStepViewModel NextStep()
		{
			return new UsersResultWithDoorsReport(Items, ExtendedFields, filterDetails);
		}
	}
}
