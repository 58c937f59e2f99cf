/*
 * Shows a window listing the status items of the enrollment selected in an
 * EnrollmentIndicatorViewModel, with buttons to define it in a wizard, delete it, or close the
 * window. Instances come only from OpenEnrollmentStatusWindowView, which wraps the view in an 860
 * by 575 native window and stores that window's handle on the view before showing it. The close
 * calls in the handlers depend on that handle. When the view is created it loads the status and
 * lays out each item as a title and value label pair across two form tables.
 */
using Nevron.Nov;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
	public class EnrollmentStatusWindowView
    : WindowViewBase
	{
		private readonly EnrollmentIndicatorViewModel enrollmentViewModel;
		private NativeWindowViewModel nativeWindowViewModel;
		private NativeWindowViewModel sourceNativeWindowViewModel;

		private NStackPanel windowPanel;
		private NStackPanel statusPanel;
		private NStackPanel actionBarPanel;
		private NButton defineButton;
		private NButton deleteButton;
		private CSecondaryButton cancelButton;
		private CTableForm leftFormTable;
		private CTableForm rightFormTable;

		protected EnrollmentStatusWindowView(EnrollmentIndicatorViewModel enrollmentViewModel)
			: base(SR.Status)
		{
			Title = SR.Status;
			this.enrollmentViewModel = enrollmentViewModel;
			InitializeComponents();
			InitializeCommands();
		}

		/// <summary>
		/// Marks the view busy while the status loads. A cancellation is ignored, while a service
		/// error shows its first description in a dialog and closes the window.
		/// </summary>
		public override async void Created()
		{
			base.Created();
			IsBusy = true;

			try
			{
				await PopulateStatusWindowAsync();
			}
			catch (OperationCanceledException) { }
			catch (SmartServiceExceptionBase ce)
			{
				ApplicationContext.Current.WindowManager.ShowError(SR.Error, ce.Description1, SR.Ok, 425);
				ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
			}

			IsBusy = false;
		}

		private async Task PopulateStatusWindowAsync()
		{
			await enrollmentViewModel.LoadFullStatusAsync(CancellationToken);

			int i = 0;

			foreach (var status in enrollmentViewModel.SelectedEnrollmentStatus)
			{
				// Splitting at the first colon only keeps any later colons inside the value. With
				// no colon, or nothing after it, parts has a single element and the value is empty.
				var parts = status.Description.Split(new char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
				var staticLabel = new NLabel(parts[0].Trim() + ":") { UserClass = "EnrollmentStatusTitle", HorizontalPlacement = ENHorizontalPlacement.Fit, VerticalPlacement = ENVerticalPlacement.Fit, TextAlignment = ENContentAlignment.TopRight };
				var valueLabel = new NLabel(parts.Length > 1 ? parts[1] : string.Empty) { UserClass = "EnrollmentStatusValue", TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.None };

				// The first seven items fill the left table and the rest go to the right one: with
				// ten items, i runs from 0 to 6 for the left table and items 7 to 9 land in the
				// right.
				if (i++ < 7)
				{
					leftFormTable.Add(staticLabel, valueLabel);
				}
				else
				{
					rightFormTable.Add(staticLabel, valueLabel);
				}		
			}
		}

		protected override NWidget GetContentWidget()
		{
			return windowPanel;
		}

		private void InitializeCommands()
		{
			Command(() => DefineClick())
				.ClickOn(defineButton);

			Command(async () => await DeleteClickAsync())
				.ClickOn(deleteButton, false);

			Command(() => CancelClick())
				.ClickOn(cancelButton);
		}

		private void CancelClick()
		{
			ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
		}

		/// <summary>
		/// Closes this window and the one it was opened from, if any, then opens the enrollment
		/// wizard in a tab under the hardware setup menu before clearing the selection.
		/// </summary>
		private void DefineClick()
		{
			ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
			ApplicationContext.Current.WindowManager.Close(sourceNativeWindowViewModel);
			ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () => new EnrollmentWizard(enrollmentViewModel.SelectedEnrollment));
			enrollmentViewModel.SelectedEnrollment = null;
		}

		private async Task DeleteClickAsync()
		{
			// The deletion and the window close happen only when the user answers OK. A false
			// result from the service still closes the window and clears the selection, but leaves
			// the list and count unchanged.
			var confirmWindow = ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.DeleteEnrollment, SR.DeleteEnrollmentConfirmation, true);
			try
			{
				if (confirmWindow.WindowResult == ENWindowResult.OK)
				{
					await enrollmentViewModel.DeleteEnrollmentAsync(CancellationToken);
					ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
					enrollmentViewModel.SelectedEnrollment = null;
				}
			}
			catch (OperationCanceledException) { }
		}

		/// <summary>
		/// The source window is also closed when Define is clicked. Both window handle fields are
		/// set after construction and before Show.
		/// </summary>
		public static void OpenEnrollmentStatusWindowView(EnrollmentIndicatorViewModel enrollmentViewModel, NativeWindowViewModel source = null)
		{
			EnrollmentStatusWindowView enrollmentStatusWindowView = ViewManager.Create(() => new EnrollmentStatusWindowView(enrollmentViewModel));
			NativeWindowViewModel nativeWindowViewModel = ApplicationContext.Current.WindowManager.CreateCustomWindow(SR.Status, enrollmentStatusWindowView, 860, 575, true);
			enrollmentStatusWindowView.nativeWindowViewModel = nativeWindowViewModel;
			enrollmentStatusWindowView.sourceNativeWindowViewModel = source;
			ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);
		}

		private void InitializeComponents()
		{
			defineButton = new NButton(SR.Define);
			deleteButton = new NButton(SR.Delete);
			cancelButton = new CSecondaryButton(SR.Cancel);
			// Buttons stack vertically in the action bar, which sits to the right of the status
			// area inside the horizontal window panel.
			actionBarPanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom, HorizontalPlacement = ENHorizontalPlacement.Right, UserClass = "EnrollmentStatusActionBar" };
			actionBarPanel.Add(defineButton);
			actionBarPanel.Add(deleteButton);
			actionBarPanel.Add(cancelButton);
			windowPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, VerticalPlacement = ENVerticalPlacement.Top, UserClass = "EnrollmentStatusWindow" };
			statusPanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom, FillMode = ENStackFillMode.Equal, FitMode = ENStackFitMode.Equal, HorizontalPlacement = ENHorizontalPlacement.Fit };
			leftFormTable = new CTableForm() { UserClass = "EnrollmentStatusColumn" };
			rightFormTable = new CTableForm() { UserClass = "EnrollmentStatusColumn" };
			statusPanel.Add(leftFormTable);
			statusPanel.Add(rightFormTable);
			windowPanel.Add(statusPanel);
			windowPanel.Add(actionBarPanel);
		}
	}
}
