/*
 * Loads cards, optionally adds access levels and thumbnail pictures, and gathers them as user
 * report rows before the results step. The constructor starts the whole Rx pipeline at once and
 * keeps its subscription for Dispose. After completion it shows a completion message, waits 200 ms
 * and calls GoToNextStep, whose NextStep hands the gathered rows on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Framework.Extensions;
using System.Reactive.Linq;
using System.Reactive;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
	public class UsersTransfertReportViewModel : ReportTransfertViewModel
	{
		#region binding properties

		public int CardCount
		{
			get { return GetValue(() => CardCount, () => 0); }
			private set { SetValue(() => CardCount, value); }
		}

		#endregion
		#region fields

		readonly LoadPaginatedCardsQuery cardsQuery;
		readonly string extendedFields;
		readonly string filterDetails;
		readonly List<UserReportRow> userReportRows;
		IDisposable cardsQueryDisposable;

		#endregion

		#region constructors

		public UsersTransfertReportViewModel(LoadPaginatedCardsQuery cardsQuery, string extendedFields, string filterDetails)
		{
			this.cardsQuery = cardsQuery;
			this.extendedFields = extendedFields;
			this.filterDetails = filterDetails;
			userReportRows = new List<UserReportRow>();
			SetIndeterminateMessage();
			IsBusy = true;

			// Both are substring tests on the comma-separated field list, so any field name
			// containing these words also turns loading on.
			bool loadAccessLevel = extendedFields.Contains("AccessLevel");
			bool loadCardPicture = extendedFields.Contains("CardPicture");
			int maxNumber = 4;
			// With more than four fields the entry limit shrinks in proportion: 8 fields give a
			// factor of 2, so a limit of 1000 becomes 500. With four or fewer fields it is
			// unchanged.
			int count = extendedFields.Split(',').Count();
			float factorToMaxNumber = ((float)count / (float)maxNumber);
			if (factorToMaxNumber > 1)
				MAX_REPORT_ENTRIES = (int)(MAX_REPORT_ENTRIES / factorToMaxNumber);
			cardsQueryDisposable =
				cardsQuery.Execute()
					.OnErrorDo(err =>
						Message = ResourceExtensions.GetResource("EventsTransfertReportView", "ErrorText", "Text", LanguageContext.Instance.Current, ""))
					.SelectManyIf(cards => loadAccessLevel,
						cards =>
							cards.Select(c => new GetAccessLevelForCardQuery(RenvenorContext, c).Execute()).Merge()
								.ToList(),
						cards => Observable.Return<IList<UserReportRow>>(cards.Select(x => new UserReportRow(x, null)).ToList()))
					.SelectManyIf(list => loadCardPicture,
						list => list
							.Select(obj => new LoadThumbnailPictureQuery(obj.CardDataRowInfo.ID, RenvenorContext, false)
								.Execute()
								.ObserveOnDispatcher()
								.Do(response =>
								{
									if (response != null && response.Stream != null && response.Stream.Length > 0)
									{
										BitmapImage img = new BitmapImage();
										img.SetSource(response.Stream);
										obj.CardPicture = img;
									}
								})
								.Select(_ => Unit.Default)
								.BasicCatch(() => Unit.Default))
							.Merge()
							.ToList()
							.Select(_ => list),
						list => Observable.Return(list))
					.Do(cards => userReportRows.AddRange(cards))
					.Do(a => SetItemsCountProcessedMessage(userReportRows.Count))
					.If(a => userReportRows.Count() > MAX_REPORT_ENTRIES, a => SetReportTooBigForPrintMessage(), null)
					.Materialize()
					.Where(notification => notification.Kind != NotificationKind.OnNext)
					.Take(1)
					.Do(a => IsBusy = false)
					.Where(notification => notification.Kind == NotificationKind.OnCompleted)
					.Do(a => SetCompletedMessage())
					.Delay(TimeSpan.FromMilliseconds(200))
					.Do(a => GoToNextStep())
					.Subscribe(notification => { }, err => { });
		}


		#region Implementation of ReportViewModel

		public override ReportStepViewModel NextStep()
		{
			return new UsersResultReportViewModel(userReportRows, extendedFields, filterDetails);
		}

		#endregion

		#endregion
		#region disposal

		/// <summary>
		/// Disposing the subscription also cancels a pending delayed GoToNextStep.
		/// </summary>
		protected override void Dispose(bool hardDispose)
		{
			base.Dispose(hardDispose);
			if (cardsQueryDisposable != null)
			{
				cardsQueryDisposable.Dispose();
				cardsQueryDisposable = null;
			}
		}

		#endregion
		#region initialization

		/// <summary>
		/// The parent must be a ReportViewModelBase, or this cast throws.
		/// </summary>
		public override void Init()
		{
			((ReportViewModelBase)ParentViewModel).IsReportTooBig = false;
		}

		#endregion

	}
}
