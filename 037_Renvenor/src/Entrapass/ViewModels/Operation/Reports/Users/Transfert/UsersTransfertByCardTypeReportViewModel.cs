/*
 * Card-type variant of the generic transfer step. Every constructor argument goes unchanged to the
 * base, and NextStep builds a card-type result report from the base's Items, ExtendedFields and
 * filterDetails.
 */
namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
	using System;
	using System.Collections.Generic;
	using Renvenor.Entrapass.Business.Models;
	using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results;
	public class UsersTransfertByCardTypeReportViewModel : UsersTransfertReportViewModel<CardByCardTypeInfo>
	{
		public UsersTransfertByCardTypeReportViewModel(LoadPaginatedCardsQuery cardsQuery, string extendedFields, IObservable<IEnumerable<CardByCardTypeInfo>> asyncFilterItems, Func<CardByCardTypeInfo, string> keySelector, string filterDetails) : base(cardsQuery, extendedFields, asyncFilterItems, keySelector, filterDetails)
		{
		}

		public override ReportStepViewModel NextStep()
		{
			return new UsersResultWithCardTypeReport(Items, ExtendedFields, filterDetails);
		}
	}
}
