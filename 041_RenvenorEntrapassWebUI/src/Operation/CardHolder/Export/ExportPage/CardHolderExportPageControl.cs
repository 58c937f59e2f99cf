/*
 * Shows the export's progress: a text label, a progress bar and a count label, each bound one way
 * to the shared view model. ExportCardHolders runs the view model's export with this control's
 * CancellationToken and swallows cancellation and web failures. The view model's ExportFinished is
 * re-raised as this control's own event, so the wizard can react to the page.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.ExportPage
{
	/// <summary>
	/// The GUI for the CardHolderExportPage 
	/// </summary>
	public class CardHolderExportPageControl : ControlBase
	{
		/// <summary>
		/// Raised with this page as sender and null args whenever the view model reports a finished
		/// CSV write.
		/// </summary>
		public event EventHandler<NEventArgs> ExportFinished;

		private CardHolderExportViewModel viewModel;
		private NLabel exportLabel;
		private NLabel exportProgressLabel;
		private NProgressBar exportProgressBar;
		private NStackPanel progressBarPanel;
		private NDockPanel contentContainer;
		private NDockPanel mainPanel;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="viewModel"></param>
		public CardHolderExportPageControl(CardHolderExportViewModel viewModel)
		{
			this.viewModel = viewModel;
			// Subscribed before any export can start, so the finish notification from
			// Csv_WriteFinished is not missed.
			this.viewModel.ExportFinished += ViewModel_ExportFinished;
			InitializeComponents();
			// Bindings follow InitializeComponents because the bar and labels they target are
			// created there.
			InitializeBindings();
		}
		/// <summary>
		/// Gets the Progress Value from the ViewModel.
		/// </summary>
		public string GetProgressValue => viewModel.ProgressValueText;
		private void InitializeBindings()
		{
			// The bar receives the fetch-phase percentage first, then the write-phase percentage
			// after the view model resets it to zero.
			Binding(viewModel, v => v.ProgressValue).On(exportProgressBar, b => b.Value).OneWay();
			Binding(viewModel, v => v.ProgressText).On(exportLabel, b => b.Text).OneWay();
			Binding(viewModel, v => v.ProgressValueText).On(exportProgressLabel, b => b.Text).OneWay();
		}
		private void ViewModel_ExportFinished(object sender, NEventArgs e)
		{
			// The view model's args are dropped; listeners get null.
			ExportFinished?.Invoke(this, null);
		}
		public override NWidget GetWidget()
		{
			return mainPanel;
		}

		/// <summary>
		/// The Export CardHolder 
		/// </summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task ExportCardHolders()
		{
			try
			{
				// Completes only when the fetch phase and the CSV write have both finished or
				// failed.
				await viewModel.ExportCardHolder(CancellationToken);
			}
			catch (Exception ex)
			{
				// Task cancellation, operation cancellation and WebException end the export
				// quietly. In that case the method returns normally and any other exception
				// propagates to the caller.
				if (!(ex is System.Threading.Tasks.TaskCanceledException || ex is System.Net.WebException
				  || ex is OperationCanceledException))
				{
					throw ex;
				}
			}
		}

		#region UI Initialize
		private void InitializeComponents()
		{
			// Starts with the ExportProgressText resource; the ProgressText binding replaces it as
			// the view model updates.
			exportLabel = new CH2Label(Resources.SR.ExportProgressText);
			exportProgressBar = new NProgressBar
			{
				LabelStyle = ENProgressBarLabelStyle.None
			};
			exportProgressLabel = new CH3Label();



			progressBarPanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftRight
			};
			progressBarPanel.Add(exportLabel);
			progressBarPanel.Add(exportProgressBar);
			progressBarPanel.Add(exportProgressLabel);

			// Wraps the row in a styled container, then in the padding panel, then in the step
			// panel returned by GetWidget.
			var progressBarContainer = new NDockPanel
			{
				 
			}.AddUserClass("CsvProgressBarContainer");
			progressBarContainer.Add(progressBarPanel, ENDockArea.Center);

			contentContainer = new NDockPanel { }.AddUserClass("CsvPaddedContent");
			contentContainer.Add(progressBarContainer, ENDockArea.Center);



			mainPanel = new NDockPanel { }.AddUserClass("CsvWizardStepContent");
			mainPanel.Add(contentContainer, ENDockArea.Center);

		}
		#endregion
	}
}
