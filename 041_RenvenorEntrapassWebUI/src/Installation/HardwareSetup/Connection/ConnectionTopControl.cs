/*
 * Builds the top section of a connection editing screen: a naming control, a gateway combo box, a
 * time zone combo box and a billing ZIP field that starts collapsed. The constructor only creates
 * the widgets. Created then loads the gateway and time zone lists from the application services in
 * parallel. Only after both lists are loaded does it bind the widgets to the view model, hook the
 * gateway selection command and reset change tracking on the connection model. Both loaders read
 * the view model's ConnectionModel to pick the preselected entries and write the chosen items back
 * to the view model.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
	public class  ConnectionTopControl: ControlBase
	{
		#region Fields
		/// <summary>
		/// Shared with both loaders and the bindings; its ConnectionModel decides which gateway and
		/// time zone start selected.
		/// </summary>
		ConnectionViewModel viewModel;
		NStackPanel mainPanel;
		NamingControl namingControl;
		CFieldLabel gatewayLabel;
		CComboBox gatewayComboBox;
		CErrorMessageLabel gatewayComboBoxErrorLabel;
		CFieldLabel timeZoneLabel;
		CComboBox timeZoneComboBox;
		NLabel billingZipLabel;

		CTextBox billingZipTextBox;
		CErrorMessageLabel billingZipTextBoxErrorLabel;
		NPairBox billingZipTextboxPairbox;
		/// <summary>
		/// Outer pair of ZIP label and input; its Visibility follows BillingZipEnabled through a
		/// boolean-to-visibility converter.
		/// </summary>
		NPairBox billingZipPanel;
		#endregion

		#region Constructors
		public ConnectionTopControl(ConnectionViewModel viewModel) : base()
		{
			this.viewModel = viewModel;
			// Widgets are built here so every field is non-null before Created loads data into the
			// combo boxes.
			this.InitializeComponents();
		}
		#endregion

		#region Overriden Methods
		/// <summary>
		/// Async void override: exceptions are caught here; a failed load clears the busy flag.
		/// </summary>
		public async override void Created()
		{
			try
			{
				base.Created();
				// IsBusy is cleared on success and on a general exception, but a cancellation
				// leaves it as it is.
				this.View.IsBusy = true;
				// Both loads run concurrently; each fills its own combo box, and a failure in
				// either jumps to the catch blocks before any binding is made.
				await Task.WhenAll(InitializeGateWayComboBox(), InitializeTimeZoneComboBox());
				// The time zone loader sets only the view model's selected item, so the combo box
				// shows that choice once the two-way binding below is created.
				this.InitializeBindings();
				this.InitializeCommands();
				this.View.ResetTrackingChanges(viewModel.ConnectionModel);
				this.View.IsBusy = false;
			}
			catch (OperationCanceledException)
			{ }
			catch (Exception)
			{
				this.View.IsBusy = false;
			}
		}        
		private async Task InitializeGateWayComboBox()
		{
			// Uses the control's cancellation token, so a cancel surfaces as the
			// OperationCanceledException ignored in Created.
			var gateways = await ApplicationContext.Current.GatewayService.GetListForSiteAsync(this.CancellationToken);
			
			int count = 0;
			// Overwritten on every pass, so it ends as the last gateway added; it is used only
			// when exactly one gateway exists.
			var gatewaySelected = new NComboBoxItem(); 
			foreach (var item in gateways)
			{
				var gatewaycomboBoxItem = new NComboBoxItem(item.Description);
				gatewaycomboBoxItem.Tag = item.Id;
				gatewaySelected = gatewaycomboBoxItem; //maintain gatewaySeleceted if there is only one gateway
				this.gatewayComboBox.Items.Add(gatewaySelected);
				// A stored gateway is selected on both the combo box and the view model, and its
				// serial devices are loaded before the loop continues.
				if (item.Id == viewModel.ConnectionModel.GatewayId)
				{
					this.gatewayComboBox.SelectedItem = gatewaySelected;
					viewModel.GatewaySelectedItem = gatewaySelected;
					await viewModel.LoadSerialDeviceList(this.CancellationToken);
				}
				count++;
			}
			// With a single gateway it is selected and locked even if it does not match the stored
			// GatewayId, e.g. one gateway with Id 5 and a model GatewayId of 0.
			if (count == 1)
			{
				this.gatewayComboBox.SelectedItem = gatewaySelected;
				viewModel.GatewaySelectedItem = gatewaySelected;
				this.gatewayComboBox.Enabled = false;
			}
			// An existing connection (nonzero Id) no longer requires a gateway choice.
			if (viewModel.ConnectionModel.Id != 0)
			{
				gatewayComboBox.Required = false;
			}
		}
		private async Task InitializeTimeZoneComboBox()
		{
			var timeZones = await ApplicationContext.Current.TimeZoneService.GetListAsync(this.CancellationToken);

			// Tag 0 marks the server-default entry; it is listed only for a new connection (Id 0).
			Nevron.Nov.UI.NComboBoxItem defaultfromServerItem = new Nevron.Nov.UI.NComboBoxItem(SR.DefaultFromSever);
            defaultfromServerItem.Tag = 0;
            if (this.viewModel.ConnectionModel.Id == 0)
            {	
                this.timeZoneComboBox.Items.Add(defaultfromServerItem);
			}
			foreach (var item in timeZones)
			{
				var comboBoxItem = new NComboBoxItem(item.Name);
                comboBoxItem.Tag = item.Index;
				this.timeZoneComboBox.Items.Add(comboBoxItem);
                // Items are tagged with the time zone Index, which is compared to the model's
                // TimeZoneId.
                if(item.Index == viewModel.ConnectionModel.TimeZoneId)
                {
					viewModel.TimezoneSeletedItem = comboBoxItem;
				}
			}
            // With no matching index, the selection falls back to the server-default item.
            if(viewModel.TimezoneSeletedItem == null)
            {
				viewModel.TimezoneSeletedItem = defaultfromServerItem;	
			}
			
		}
		void InitializeBindings()
		{
			this.Binding(viewModel, vm => vm.PrimaryLanguage)
			.On(namingControl.PrimaryLanguage, t => t.Text)
			.ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel)
			.ErrorAssociation(namingControl.PrimaryLanguageLabel)
			.TwoWay();

			this.Binding(viewModel, vm => vm.SecondaryLanguage)
			.On(namingControl.SecondaryLanguage, t => t.Text)
			.TwoWay();

			this.Binding(viewModel, vm => vm.GatewaySelectedItem)
			.On(gatewayComboBox, t => t.SelectedItem)
			.ErrorAssociation(this.gatewayLabel)
			.ErrorMessage(gatewayComboBoxErrorLabel)
			.TwoWay();

			this.Binding(viewModel, vm => vm.GatewayComboBoxEnable)
			.On(gatewayComboBox, t => t.Enabled)
			.OneWay();

			this.Binding(viewModel, vm => vm.TimezoneSeletedItem)
			.On(timeZoneComboBox, t => t.SelectedItem)
			.TwoWay();

			this.Binding(viewModel, vm => vm.BillingZipEnabled)
			.On(billingZipPanel, p => p.Visibility)
			.Converter(new BooleanToENVisibilityConverter())
			.OneWay();

			this.Binding(viewModel, vm => vm.BillingZip)
			.On(billingZipTextBox, t => t.Text)
			.ErrorMessage(billingZipTextBoxErrorLabel)
			.ErrorAssociation(billingZipLabel)
			.TwoWay();
		}
		void InitializeCommands()
		{
			// Runs whenever the gateway selection index changes; it reloads serial devices unless
			// the model's GatewayId is -1.
			this.Command(viewModel, m => new Action(async () =>
			{
				if (viewModel.ConnectionModel.GatewayId != -1)
				{
					await viewModel.LoadSerialDeviceList(this.CancellationToken);
				}
			}))
			.SelectedIndexChangedOn(gatewayComboBox);
		}
		/// <summary>
		/// Returns the root panel built in InitializeComponents; it is filled in the constructor.
		/// </summary>
		public override NWidget GetWidget()
		{
			return this.mainPanel;
		}
		#endregion
		/// <summary>
		/// Layout: the root column holds the naming control, then a row with the section label and
		/// a form column; that column holds the gateway and time zone side by side, then the ZIP
		/// area.
		/// </summary>
		void InitializeComponents()
		{
			this.mainPanel = new NStackPanel()
			{
				Direction = ENHVDirection.TopToBottom,
				UserClass = "HardwareCrudDeviceTopContainer",
			};

			this.mainPanel.AddUserClass("Dark");
            this.namingControl = this.CreateControl(() => new NamingControl(
                                                                ComponentType.Connection,
                                                                direction: ENHVDirection.TopToBottom,
                                                                title: SR.ConnectionName,
                                                                showLabels: true,
                                                                MaxLengthType.Auto));
			var inputContainer = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
				HorizontalSpacing = 30,
			};

			var connectionInformationLabel = new CH4Label(SR.ConnectionInformation);
			connectionInformationLabel.AddUserClass("Separator");
			var inputformcontainer = new NStackPanel()
			{
				Direction = ENHVDirection.TopToBottom,
				Padding = new Nevron.Nov.Graphics.NMargins(15, 15, 15, 0),
				HorizontalSpacing= 30,
			};

			inputContainer.Add(new NWidget[]{
				connectionInformationLabel,
				inputformcontainer,
			});

			var gatewayPanel = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
                VerticalSpacing = 10,
				MinWidth = 300,
				UniformWidths = ENUniformSize.IfExpanded,
			};

			NStackPanel gatewaycontainer = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
			};

			gatewayLabel = new CFieldLabel(SR.Gateway);
			gatewayComboBox = new CComboBox()
			{
				Hint = SR.SelectGatewayEllipses,
				Required = true,
			};

			gatewayComboBoxErrorLabel = new CErrorMessageLabel();
			// Block relation places the error label under the combo box.
			NPairBox gatewaypair = new NPairBox()
			{
				BoxesRelation = ENPairBoxRelation.Block
			};
			gatewaypair.Box1 = gatewayComboBox;
			gatewaypair.Box2 = gatewayComboBoxErrorLabel;
			gatewaycontainer.Add(new NWidget[]{
				gatewayLabel,
				gatewaypair,
			});


			NStackPanel timezonecontainer = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
			};

			timeZoneLabel = new CFieldLabel(SR.TimeZone);

			timeZoneComboBox = new CComboBox();

			timezonecontainer.Add(new NWidget[]{
				timeZoneLabel,
				timeZoneComboBox,
			});

			gatewayPanel.Add(new NWidget[]{
				gatewaycontainer,
				timezonecontainer,
			});

			NStackPanel zipcontainer = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
			};

			// Starts collapsed; only the BillingZipEnabled binding makes it visible.
			billingZipPanel = new NPairBox()
			{
				BoxesRelation = ENPairBoxRelation.Block,
				Visibility = ENVisibility.Collapsed,

			};

			billingZipLabel = new NLabel(SR.BillingZIPPostalCode)
			{
				Margins = new Nevron.Nov.Graphics.NMargins(0,0,0,5),
			};

			// Required, limited to 40 characters and fixed at 200 pixels wide.
			billingZipTextBox = new CTextBox()
			{
				Hint = SR.BillingZipCodePostalCode,
				HorizontalPlacement = ENHorizontalPlacement.Left,
				Required = true,
                MaxLength = 40,
                MinWidth = 200,
                MaxWidth = 200
            };

			billingZipTextBoxErrorLabel = new CErrorMessageLabel();

			billingZipTextboxPairbox = new NPairBox()
			{
				BoxesRelation = ENPairBoxRelation.Block
			};
            billingZipTextboxPairbox.Box1 = billingZipTextBox;
            billingZipTextboxPairbox.Box2 = billingZipTextBoxErrorLabel;
			billingZipPanel.Box1 = billingZipLabel;
			billingZipPanel.Box2 = billingZipTextboxPairbox;

			zipcontainer.Add(billingZipPanel);

			inputformcontainer.Add(new NWidget[]{
				gatewayPanel,
				zipcontainer,
			});

			this.mainPanel.Add(this.namingControl);
			this.mainPanel.Add(inputContainer);
		}
	}
}
