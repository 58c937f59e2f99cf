/*
 * Collects every card holder from the cardholder service, fetches each one's full record, turns
 * each into a CSV row and writes the rows to ExportPath. Progress is reported through bindable
 * properties: ProgressValueText shows "done / total" while fetching, then ProgressValue and
 * ProgressText restart for the CSV write. IsValid is false during an export. It becomes true, and
 * ExportFinished is raised, only in the write-finished callback.
 */
using System.Threading;
using CsvHelper.TypeConversion;
using Nevron.Nov.Dom;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.CsvModelMap;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export
{
	/// <summary>
	/// The ViewModel for the CardHolderExport.
	/// </summary>
	public class CardHolderExportViewModel : ViewModelBase
	{
		private double progress;
		private double count;
		/// <summary>
		/// Rebuilt at the start of each fetch phase, so a second export does not append to the
		/// first export's rows.
		/// </summary>
		private List<CsvCardModel> csvCardModelList;

		/// <summary>
		/// Event for when the Export has finished.
		/// </summary>
		public event EventHandler<NEventArgs> ExportFinished;


		/// <summary>
		/// Constructor
		/// </summary>
		public CardHolderExportViewModel()
		{
			// Stays false until a CSV write reports completion.
			IsValid = false;
		}

		/// <summary>
		/// The progress text.
		/// </summary>
		public string ProgressText
		{
			get { return GetProperty<string>(); }
			set { SetProperty(value); }
		}

		/// <summary>
		/// The progress value text.
		/// </summary>
		public string ProgressValueText
		{
			get { return GetProperty<string>(); }
			set { SetProperty(value); }
		}

		/// <summary>
		/// The progress value.
		/// </summary>
		public double ProgressValue
		{
			get { return GetProperty<double>(); }
			set { SetProperty(value); }
		}

		/// <summary>
		/// Validation for the Export.
		/// </summary>
		public bool IsValid
		{
			get { return GetProperty<bool>(); }
			set { SetProperty(value); }
		}

		/// <summary>
		/// The Export Path
		/// </summary>
		public string ExportPath { get; set; }

		/// <summary>
		/// This method exports the card holders to the CSV File at the Export Path.
		/// </summary>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		public async Task ExportCardHolder(CancellationToken cancellationToken)
		{
			IsValid = false;
			double progress = 0d;
			int ListStartValue = 0;
			ProgressValue = 0;
			int numberOfCards = 50;
			List<CardFieldModel> cardList = new List<CardFieldModel>();
			ProgressText = Resources.SR.ExportInProgressPleaseWait;
			while (true)
			{
				// The service is paged by card Id: each request asks for up to 50 cards starting
				// from the Id of the last card already received.
				var cardoptions = new CardOptions{ NumberOfCards = numberOfCards,ListStartValue = ListStartValue };
				var result =await ApplicationContext.Current.CardholderService.GetListAsync(CardExtraFieldType.None,cardoptions,cancellationToken);
				// The loop ends only when the service returns an empty batch, so the total is not
				// known until paging stops.
				if (result.Count() == 0) {
					break;
				}
				cardList.AddRange(result);
				// The left side stays 0 during paging; only the total grows.
				ProgressValueText = $"0 / {cardList.Count}";
				// A card without an Id maps to 0 here, which restarts the next page request from
				// 0.
				ListStartValue = result.Last().Id.GetValueOrDefault();
			}
			csvCardModelList = new List<CsvCardModel>();
			try
			{
				foreach (var card in cardList)
				{
					// Full records are fetched one at a time, in list order, with one awaited call
					// per card.
					var cardModel = await ApplicationContext.Current.CardholderService.GetAsync(card.Id.GetValueOrDefault(),cancellationToken);
					progress++;
					ProgressValueText = $"{Math.Round(progress)} / {cardList.Count}";
					// The loop only runs when cardList is non-empty, so the divisor is never zero.
					// For example, with 200 cards the 50th fetch gives 50 × 0.5 = 25.
					ProgressValue = progress * (100.0 / cardList.Count);
					// Each CRLF pair in a non-empty comment becomes the literal text \r\n, so the
					// field holds no line break. Null and empty comments pass through unchanged.
					cardModel.Comment = string.IsNullOrEmpty(cardModel.Comment) ? cardModel.Comment : cardModel.Comment.Replace("\r\n", "\\r\\n");
					csvCardModelList.Add(new CsvCardModel(cardModel));
				}
			}
			catch(TypeConverterException)
			{
				throw;
				
			}

			
			// Resets the bar so it can show the write phase's own percentage from zero.
			ProgressValue = 0;
			await ApplicationContext.Current.ImportExportService.ExportToCsvAsync<CsvCardModel, CsvCardModelMap>(ExportPath, cancellationToken
				, csvCardModelList, (csvWriteProgress) =>
				{
					// Runs once per written row and names the card holder currently being written.
					ProgressText = string.Format(Resources.SR.ExportingName, csvWriteProgress.Current.Model.UserName);
					ProgressValue = csvWriteProgress.CurrentPercentage;
				}, Csv_WriteFinished, true);
		}
		/// <summary>
		/// Passed to ExportToCsvAsync as its finish handler. This is the only place that marks the
		/// export valid and notifies listeners, with null event args.
		/// </summary>
		private void Csv_WriteFinished(object sender, EventArgs e)
		{
			ProgressValue = 100;
			ProgressText = Resources.SR.Finished;
			IsValid = true;
			ExportFinished?.Invoke(this, e: null);
		}
	}
}
