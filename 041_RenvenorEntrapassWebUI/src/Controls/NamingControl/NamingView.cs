/*
 * Hosts a naming control in a narrow modal dialog that edits a primary and a secondary name.
 * ShowModal creates the view, pre-fills the names and title, and blocks an OK close while a
 * required primary name is blank. Both text boxes are bound two-way to a NamingViewModel, and
 * change tracking starts once the view is created.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Controls.NamingControl
{
	public class NamingView : WindowViewBase
	{
		private Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingControl control;
		private Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingViewModel viewModel;
		private Nevron.Nov.UI.NDockPanel mainPanel;
		private NamingView(Func<Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingControl> func)
			: base("Naming View")
		{
			Initialize(func);
		}
		/// <summary>
		/// The names are assigned after Initialize has created the view model and its bindings.
		/// </summary>
		private NamingView(Func<Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingControl> func, string primaryName, string secondaryName, string title)
			: base("Naming View")
		{
			Initialize(func);
			Title = title;
			viewModel.PrimaryName = primaryName;
			viewModel.SecondaryName = secondaryName;
		}
		private void Initialize(Func<Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingControl> func)
		{
			control = this.CreateControl(func);
			viewModel = new Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingViewModel();
			InitializeComponents();
			InitializeBindings();
		}

		public override void Created()
		{
			base.Created();
			// Tracking starts only after base setup, when the view model already holds the initial
			// names.
			this.StartTrackingChanges(viewModel);
		}

		private void InitializeBindings()
		{
			// Only the primary name has an error message label and an error association with its
			// caption label.
			this.Binding(viewModel, vm => vm.PrimaryName).On(control.PrimaryLanguage, (CTextBox nc) => nc.Text).ErrorMessage(control.PrimaryLanguageErrorMessageLabel)
				.ErrorAssociation(control.PrimaryLanguageLabel)
				.TwoWay();
			this.Binding(viewModel, vm => vm.SecondaryName).On(control.SecondaryLanguage, (CTextBox nc) => nc.Text).TwoWay();
		}

		public bool Validate()
		{
			if (control.PrimaryLanguage.Required)
			{
				NTextBox primaryLanguage = control.PrimaryLanguage;
				// Whitespace-only text such as "  " also fails, and on failure the error classes
				// are added and the message is shown.
				if (string.IsNullOrEmpty(primaryLanguage.Text) || string.IsNullOrWhiteSpace(primaryLanguage.Text))
				{
					control.PrimaryLanguageLabel.AddUserClass("WidgetError");
					control.PrimaryLanguage.AddUserClass("ControlError");
					control.PrimaryLanguageErrorMessageLabel.Visibility = ENVisibility.Visible;
					return false;
				}
			}
			// This is reached when the text is valid or the field is not required, and both cases
			// clear any earlier error styling.
			control.PrimaryLanguageLabel.RemoveUserClass("WidgetError");
			control.PrimaryLanguage.RemoveUserClass("ControlError");
			control.PrimaryLanguageErrorMessageLabel.Visibility = ENVisibility.Collapsed;
			return true;
		}
		public static ENWindowResult ShowModal(Func<Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingControl> namingControl, string primaryName = null, string secondaryName = null, string title = null)
		{
			Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingView view = ViewManager.Create(() => new Renvenor.Entrapass.Web.UI.Controls.NamingControl.NamingView(namingControl, primaryName, secondaryName, title));
			NativeWindow.NativeWindowViewModel nativeWindowViewModel = new NativeWindow.NativeWindowViewModel(view);
			nativeWindowViewModel.Modal = true;
			nativeWindowViewModel.OkCancel = true;
			nativeWindowViewModel.Width = 330;
			nativeWindowViewModel.Footer.OkCancel.OkButton.Content = new NLabel(Resources.SR.Save);
			nativeWindowViewModel.Closing += (object o, NativeWindow.NativeWindowClosingEventArgs e) => {
				// An invalid OK press cancels the close and resets the result to None, so the
				// dialog stays open for correction, while Cancel closes without validating.
				if (nativeWindowViewModel.WindowResult == ENWindowResult.OK && !view.Validate())
				{
					e.Cancel = true;
					nativeWindowViewModel.WindowResult = ENWindowResult.None;
				}
			};
			ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);
			return nativeWindowViewModel.WindowResult;
		}
		protected override NWidget GetContentWidget()
		{
			return mainPanel;
		}
		private void InitializeComponents()
		{
			mainPanel = new NDockPanel();
			mainPanel.AddUserClass("NamingWindow");
			mainPanel.Add(control.GetWidget(), ENDockArea.Center);
			// The mandatory-field text is set once here, and Validate only toggles the label's
			// visibility.
			control.PrimaryLanguageErrorMessageLabel.Text = Renvenor.Entrapass.Web.UI.Resources.SR.MandatoryField;
		}
	}
}
