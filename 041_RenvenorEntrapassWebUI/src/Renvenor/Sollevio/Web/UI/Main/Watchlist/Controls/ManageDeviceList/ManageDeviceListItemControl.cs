/*
 * Renders one row of a device list, with the device name on one side and a remove icon and an
 * envelope icon on the other. The constructor builds the widgets before binding, because the
 * bindings attach to the label and the mail icon. Clicking the envelope flips the view model's
 * EmailNotification flag, adds or deletes the device's email notification through the
 * application-wide service, and swaps the icon. Clicking the remove icon can ask for confirmation
 * first. It then deletes the notification when the operator's email notification right is ALL, and
 * unmonitors the device in the operator space collection that matches its component type.
 */
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.ManageDeviceList
{
	public class ManageDeviceListItemControl : ControlBase
	{
		#region fields

		/// <summary>
		/// Supplies the device id, name, types and flags, which are read when the widgets are built
		/// and again on each click.
		/// </summary>
		private readonly ManageDeviceListItemViewModel viewModel;

		private NLabel deviceNameLabel;
		private NStackPanel leftPanel;
		private NImageBox closeButton;
		private NImageBox mailButton;
		private NPairBox pairbox;

		#endregion

		#region constructors

		public ManageDeviceListItemControl(ManageDeviceListItemViewModel viewModel)
		{
			this.viewModel = viewModel;
			// The order matters: InitializeBindings refers to deviceNameLabel and mailButton,
			// which stay null until InitializeComponents has run.
			this.InitializeComponents();
			this.InitializeBindings();
		}

		private void InitializeBindings()
		{
			this.Binding(viewModel, vm => vm.DeviceName).On(deviceNameLabel, c => c.Text).OneWay();
			this.Binding(viewModel, vm => vm.EmailNotificationVisible).On(mailButton, c => c.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			this.Command(async () =>
			{
				// The flag is flipped before the service call so that UpdateEmailNotification
				// reads the new value, and the icon changes only after the awaited call completes.
				this.viewModel.EmailNotification = !this.viewModel.EmailNotification;
				await this.UpdateEmailNotification();
				// The full envelope image means notifications are on and the _30 variant means
				// they are off, the same choice InitializeComponents makes for the initial image.
				mailButton.Image = this.viewModel.EmailNotification ? CResources.Image_Various_enveloppe_normal_png : CResources.Image_Various_enveloppe_normal_30_png;
			}).MouseUpOn(mailButton);
		}

		#endregion

		#region Implementation

		/// <inheritdoc/>
		public override NWidget GetWidget()
		{
			// The pair box is the root widget, and the name label and the icon panel sit beneath
			// it.
			return this.pairbox;
		}

		#endregion

		#region Logic

		/// <summary>
		/// Adds or removes the notification for DeviceId according to the current flag, passing the
		/// control's CancellationToken to either call.
		/// </summary>
		private async Task UpdateEmailNotification()
		{
			if (viewModel.EmailNotification)
			{
				await ApplicationContext.Current.EmailNotificationService.AddAsync(viewModel.DeviceId, this.CancellationToken);
			}
			else
			{
				await ApplicationContext.Current.EmailNotificationService.DeleteAsync(viewModel.DeviceId, this.CancellationToken);
			}
		}

		/// <summary>
		/// This is async void because it is attached directly as the close icon's MouseUp handler,
		/// so any exception other than ComponentDoesNotExistException leaves the handler uncaught.
		/// </summary>
		private async void ShowUnmonitorDialogue(NMouseButtonEventArgs args)
		{
			// When HideRemovePhotoDialog is false a confirmation dialog is shown; otherwise the
			// same delete-then-unmonitor steps run without asking.
			if (ApplicationContext.Current.AppConfig.HideRemovePhotoDialog == false)
			{
				NativeWindowViewModel nativeWindowViewModel = ApplicationContext.Current.WindowManager.ShowWarningConfirmation(null, SR.ComponentWillBeRemoved,
					SR.ComponentWillBeRemovedDescription, SR.Remove, SR.Cancel, cancelAdditionalButton: true, showDontShowAgainCheckBox: true);

				// Only OK proceeds, and any other result leaves the device monitored and the
				// stored preference unchanged.
				if (nativeWindowViewModel.WindowResult == ENWindowResult.OK)
				{
					// Saves the "don't show again" checkbox, so when it was ticked later clicks
					// take the else branch and skip the dialog.
					ApplicationContext.Current.AppConfig.HideRemovePhotoDialog = nativeWindowViewModel.Footer.DontShowAgainCheckBox.Checked;
					try
					{
						// The notification is deleted only when the operator's EmailNotification
						// right is ALL, and a ComponentDoesNotExistException from the delete is
						// ignored so the unmonitor still runs.
						if (ApplicationContext.Current.SmartService.Operator.EmailNotification == AccessSimpleRights.ALL)
						{
							await ApplicationContext.Current.EmailNotificationService.DeleteAsync(viewModel.DeviceId, this.CancellationToken);
						}
					}
					catch (ComponentDoesNotExistException)
					{
						//Ignored
					}

					this.UnmonitorDevice();
				}
			}
			else
			{
				try
				{
					if (ApplicationContext.Current.SmartService.Operator.EmailNotification == AccessSimpleRights.ALL)
					{
						await ApplicationContext.Current.EmailNotificationService.DeleteAsync(viewModel.DeviceId, this.CancellationToken);
					}
				}
				catch (ComponentDoesNotExistException)
				{
					//Ignored
				}

				this.UnmonitorDevice();
			}
		}

		private void UnmonitorDevice()
		{
			// Door, Input and Output map to Doors, Inputs and Relays, while Panel switches again
			// on SubComponentType to Zones, Partitions or VirtualKeypads. Any other type or
			// subtype does nothing.
			switch (viewModel.ComponentType)
			{
				case ComponentType.Door:
					ApplicationContext.Current.OperatorSpace.Doors.UnmonitorDevice(this.viewModel.DeviceId);
					break;

				case ComponentType.Input:
					ApplicationContext.Current.OperatorSpace.Inputs.UnmonitorDevice(this.viewModel.DeviceId);
					break;

				case ComponentType.Output:
					ApplicationContext.Current.OperatorSpace.Relays.UnmonitorDevice(this.viewModel.DeviceId);
					break;

				case ComponentType.Panel:
					switch (viewModel.SubComponentType)
					{
						case SubComponentType.Zone:
							ApplicationContext.Current.OperatorSpace.Zones.UnmonitorDevice(this.viewModel.DeviceId);
							break;

						case SubComponentType.Partition:
							ApplicationContext.Current.OperatorSpace.Partitions.UnmonitorDevice(this.viewModel.DeviceId);
							break;

						case SubComponentType.Keypad:
							ApplicationContext.Current.OperatorSpace.VirtualKeypads.UnmonitorDevice(this.viewModel.DeviceId);
							break;
					}

					break;
			}
		}

		#endregion

		#region InitializeComponents

		public void InitializeComponents()
		{
			this.deviceNameLabel = new NLabel
			{
				TextWrapMode = ENTextWrapMode.NoWrap,
				TextFill = new NColorFill(ThemeColors.Grey),
				VerticalPlacement = ENVerticalPlacement.Center
			};

			this.leftPanel = new NStackPanel
			{
				Direction = ENHVDirection.LeftToRight,
				VerticalPlacement = ENVerticalPlacement.Center,
				HorizontalSpacing = 10
			};

			this.closeButton = new NImageBox(CResources.Image_Various_remove_normal_png)
			{
				PreferredSize = new NSize(14, 14)
			};

			this.closeButton.MouseUp += this.ShowUnmonitorDialogue;

			this.mailButton = new NImageBox
			{
				PreferredSize = new NSize(19, 19)
			};

			// The initial image follows the view model's flag at construction, and after that only
			// the click handler changes it, since no binding covers the image.
			this.mailButton.Image = this.viewModel.EmailNotification ? CResources.Image_Various_enveloppe_normal_png : CResources.Image_Various_enveloppe_normal_30_png;

			this.leftPanel.Add(this.closeButton);
			this.leftPanel.Add(this.mailButton);

			// The label comes first and the icon panel second, 20 units apart, and the box
			// stretches across the available width with DeviceId kept in Tag.
			this.pairbox = new NPairBox(this.deviceNameLabel, this.leftPanel)
			{
				Tag = this.viewModel.DeviceId,
				HorizontalPlacement = ENHorizontalPlacement.Stretch,
				VerticalPlacement = ENVerticalPlacement.Center,
				Spacing = 20,
				BoxesRelation = ENPairBoxRelation.Auto,
				FitMode = ENStackFitMode.Fill,
				FillMode = ENStackFillMode.Proportional
			};
		}

		#endregion
	}
}
