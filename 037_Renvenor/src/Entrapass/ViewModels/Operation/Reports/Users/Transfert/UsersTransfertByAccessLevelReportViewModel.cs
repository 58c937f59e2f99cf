/*
 * Access-level variant of the generic transfer step. Every constructor argument goes unchanged to
 * the base, and NextStep builds an access-level result report from the base's Items,
 * ExtendedFields and filterDetails.
 */
namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
	using System;
	using System.Collections.Generic;
	using Renvenor.Entrapass.Business.Models;
	using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results;
	public class UsersTransfertByAccessLevelReportViewModel : UsersTransfertReportViewModel<CardByAccessLevelInfo>
	{
		public UsersTransfertByAccessLevelReportViewModel(LoadPaginatedCardsQuery cardsQuery, string extendedFields, IObservable<IEnumerable<CardByAccessLevelInfo>> asyncFilterItems, Func<CardByAccessLevelInfo, string> keySelector, string filterDetails) : base(cardsQuery, extendedFields, asyncFilterItems, keySelector, filterDetails)
		{
		}

		public override ReportStepViewModel NextStep()
		{
			return new UsersResultWithAccessLevelsReport(Items, ExtendedFields, filterDetails);
		}
	}
}
