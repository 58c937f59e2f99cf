/*
 * Builds parts of the card holder tab with Nevron widgets: a mobile phone section for the Salto
 * content, a tenants section, and the top panel's bindings. TenantsContent gives the view model a
 * row factory and listens to its tenant added and deleted events. Rows are added to or removed
 * from ContentPanel, matched by each row's Tag, which holds the tenant id. The link button hands
 * over to a tenant list control, whose return event adds newly chosen tenants and brings the
 * button back. TopPanelControl builds its widgets before binding view model properties to them, so
 * that order must be kept.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;
using Renvenor.Entrapass.Web.NOV;
using Nevron.Nov.Editors;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;




namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
	public partial class CardHolder : TabViewBase
	{
		public partial class SaltoContent : ControlBase
		{
			/// <summary>
			/// Adds the mobile phone section to rightColumnPanel. mobileDataPanel and
			/// mobileAndNumberPanel start collapsed, and the mobile app box is disabled, read-only
			/// and shows SR.None.
			/// </summary>
			private void InitializeMobileAppComponent()
			{
				mobileDataPanel = new CStackPanel() { VerticalSpacing = 10, UserClass = "ControllerConfigControlStack15LRPadding", Visibility = ENVisibility.Collapsed };
				rightColumnPanel.Add(mobileDataPanel);

				mobileDataInnerPanel = new CStackPanel() { VerticalSpacing = 15, Margins = new NMargins(20, 0, 0, 0) };
				var mobileDataLabel = new CH4Label(SR.MobilePhoneData) { UserClass = "Separator" };
				mobileDataLabel.AddUserClass("ControllerConfigTitle");
				mobileDataPanel.Add(mobileDataLabel);

				mobileAndNumberPanel = new CStackPanel() { Direction = ENHVDirection.LeftToRight, Visibility = ENVisibility.Collapsed };
				var mobileAppLabelPanel = new CStackPanel() { MinWidth = 125, MaxWidth = 125, VerticalPlacement = ENVerticalPlacement.Center };
				mobileAppLabel = new NLabel(SR.MobileApp);
				mobileAppLabelPanel.Add(mobileAppLabel);

				var numberLabel = new NLabel(SR.PhoneNumber);
				mobileAndNumberPanel.Add(mobileAppLabelPanel);
				var mobileAppValueTextBox = new CTextBox()
				{
					MaxWidth = 225,
					MinWidth = 225,
					Enabled = false,
					ReadOnly = true,
				};
				mobileAppValueTextBox.Text = SR.None;
				mobileAndNumberPanel.Add(mobileAppValueTextBox);
				mobileDataInnerPanel.Add(mobileAndNumberPanel);

				mobileAppAndNumberValuePanel = new CStackPanel() { Direction = ENHVDirection.LeftToRight };
				var numberLabelPanel = new CStackPanel() { MinWidth = 125, MaxWidth = 125, VerticalPlacement = ENVerticalPlacement.Center };
				numberLabelPanel.Add(numberLabel);
				mobileNumberTextBox = new CTextBox()
				{
					MaxWidth = 225,
					MinWidth = 225,
				};
				// Every text change in the phone number box is routed through
				// TextBoxHelper.AllowPhoneNumbersOnly.
				mobileNumberTextBox.TextChanged += TextBoxHelper.AllowPhoneNumbersOnly;
				mobileAppAndNumberValuePanel.Add(numberLabelPanel);
				mobileAppAndNumberValuePanel.Add(mobileNumberTextBox);
				mobileDataInnerPanel.Add(mobileAppAndNumberValuePanel);

				// The inner panel is added after the title label, so the title sits above both
				// rows.
				mobileDataPanel.Add(mobileDataInnerPanel);

			}
		}


		public class TenantsContent : ControlBase
		{
			private CardHolderViewModel viewModel;
			private UI.Tenant.TenantListControl tenantListControl;
			private NLabel linkButtonLabel;

			/// <summary>
			/// The view model is wired before any widget is built. The handlers cast each
			/// ITenantItem to TenantViewHolder, so tenant items must come from
			/// CreateTenantViewHolder.
			/// </summary>
			public TenantsContent(CardHolderViewModel viewModel)
			{
				this.viewModel = viewModel;
				this.viewModel.CreateTenantItemFunc = CreateTenantViewHolder;
				this.viewModel.OnTenantAdded += ViewModel_OnTenantAdded;
				this.viewModel.OnTenantDeleted += ViewModel_OnTenantDeleted;
				InitializeComponents();
			}

			public NStackPanel MainPanel { get; set; }

			public ContentHeaderControl ContentHeader { get; set; }

			public NStackPanel ContentPanel { get; set; }

			public NStackPanel LeftPanel { get; set; }

			public NStackPanel RightPanel { get; set; }

			public NButton LinkButton { get; set; }

			public CLabelButton UnlinkButton { get; set; }

			public NLabel TenantInfoLabel { get; set; }

			public override NWidget GetWidget()
			{
				return MainPanel;
			}

			/// <summary>
			/// The link button is enabled only with the AddRemoveTenants right. tenantListControl
			/// is created only when the operator has AddRemoveTenants or ViewConnectedTenants.
			/// </summary>
			private void InitializeComponents()
			{
				MainPanel = new NStackPanel() { VerticalSpacing = 10, HorizontalPlacement = ENHorizontalPlacement.Fill, VerticalPlacement = ENVerticalPlacement.Fill };

				// Fixed 1000 px width converted to device-independent units; it holds one row per
				// linked tenant.
				ContentPanel = new NStackPanel() { VerticalSpacing = 10, MaxWidth = DipExtensions.Px2Dip(1000), MinWidth = DipExtensions.Px2Dip(1000) };

				linkButtonLabel = new NLabel(SR.LinkTenant);
				LinkButton = new NButton(linkButtonLabel)
				{
					HorizontalPlacement = ENHorizontalPlacement.Left,
					VerticalPlacement = ENVerticalPlacement.Center,
					Enabled = viewModel.Operator.TenantListRight.HasFlag(AccessExtendedRights.AddRemoveTenants)
				};
				LinkButton.Click += LinkButton_Click;
				MainPanel.Add(ContentHeader = new ContentHeaderControl(SR.Tenants));

				var contentPanelWrapper = new NStackPanel()
				{
					Direction = ENHVDirection.LeftToRight,
					HorizontalPlacement = ENHorizontalPlacement.Left,
					VerticalPlacement = ENVerticalPlacement.Top
				};
				contentPanelWrapper.Add(ContentPanel);

				MainPanel.Add(contentPanelWrapper);
				MainPanel.Add(LinkButton);

				if (viewModel.Operator.TenantListRight.HasFlag(AccessExtendedRights.AddRemoveTenants) || viewModel.Operator.TenantListRight.HasFlag(AccessExtendedRights.ViewConnectedTenants))
				{
					tenantListControl = new UI.Tenant.TenantListControl(viewModel.ReadOnly);
					tenantListControl.ReturnEvent += TenantListControl_OkCancelClick;

					MainPanel.Add(tenantListControl);

					// The list starts collapsed. LinkButton_Click shows it, and
					// TenantListControl_OkCancelClick hides it again.
					tenantListControl.GetWidget().Visibility = ENVisibility.Collapsed;
				}
			}

			/// <summary>
			/// On OK, the row's unlink button builds a TenantFieldModel from the captured id, name
			/// and phone and passes it to DeleteTenant. It then tells the list control to unlink
			/// the same id so both views stay in step; Cancel changes nothing.
			/// </summary>
			private CardHolder.TenantsContent.TenantViewHolder CreateTenantViewHolder(int id, string name, string phone)
			{
				var viewHolder = new TenantViewHolder(id, name, phone);
				viewHolder.UnlinkButton.Click += (_) =>
				{
					if (ApplicationContext.Current.WindowManager.ShowOkCancelConfirmation(null, SR.TenantUnlink, SR.TenantUnlinkText, true).WindowResult == ENWindowResult.OK)
					{
						Entrapass.SmartService.Client.Business.Models.Tenants.TenantFieldModel tenant = new Entrapass.SmartService.Client.Business.Models.Tenants.TenantFieldModel { Id = id, TenantName = name, FirstPhoneNumber = phone };
						viewModel.DeleteTenant(tenant);

						tenantListControl.UnlinkTenant(viewHolder.TenantId);
					}
				};

				return viewHolder;
			}

			/// <summary>
			/// Finds the child whose Tag equals the tenant id (set as MainLayout's Tag) and removes
			/// it. It then refreshes the label, since the count may have dropped to zero.
			/// </summary>
			private void ViewModel_OnTenantDeleted(CardHolderViewModel.ITenantItem item)
			{
				var tenantItem = (CardHolder.TenantsContent.TenantViewHolder)item;
				var nodeToRemove = ContentPanel.GetChildren().ToArray().Where(t => (int)t.Tag == tenantItem.TenantId).FirstOrDefault();
				ContentPanel.RemoveChild(nodeToRemove);

				RefreshLinkButtonLabel();
			}

			/// <summary>
			/// Appends the new row's layout and refreshes the label, because the count has grown.
			/// </summary>
			private void ViewModel_OnTenantAdded(CardHolderViewModel.ITenantItem item)
			{
				var tenantItem = (CardHolder.TenantsContent.TenantViewHolder)item;
				ContentPanel.Add(tenantItem.MainLayout);
				RefreshLinkButtonLabel();
			}

			/// <summary>
			/// Replays OldTenants through AddTenant so each one raises the added event and gets a
			/// row. With the ViewConnectedTenants right, a DeepClone of each is also put into the
			/// list control's LinkedTenants.
			/// </summary>
			public void SetupTenants()
			{
				foreach (var tenant in viewModel.OldTenants)
				{
					viewModel.AddTenant(tenant);

					if (viewModel.Operator.TenantListRight.HasFlag(AccessExtendedRights.ViewConnectedTenants))
					{
						tenantListControl.LinkedTenants.Add(tenant.DeepClone());
					}
				}
			}

			/// <summary>
			/// Handles the list control's return. If the clicked button's Tag equals SR.Link, each
			/// LinkedTenants entry whose Id is not yet in CurrentTenants is added. For example,
			/// with current ids {1,2} and linked ids {2,3}, only 3 is added. Any button then
			/// restores LinkButton and collapses the list.
			/// </summary>
			private void TenantListControl_OkCancelClick(object sender, NEventArgs e)
			{
				// Runs before the adds, but each add raises the added event, which refreshes the
				// label again.
				RefreshLinkButtonLabel();
				var button = (NButton)e.TargetNode;
				if (SR.Link.Equals(button.Tag))
				{
					foreach (var selectedTenant in tenantListControl.LinkedTenants.Where(q => !viewModel.CurrentTenants.Any(l => l.Id == q.Id)))
					{
						viewModel.AddTenant(selectedTenant);
					}
				}

				LinkButton.Visibility = ENVisibility.Visible;
				tenantListControl.GetWidget().Visibility = ENVisibility.Collapsed;
			}

			/// <summary>
			/// Zero current tenants shows SR.LinkTenant; one or more shows SR.LinkAnotherTenant.
			/// The same text goes on the button and on the list control's title.
			/// </summary>
			private void RefreshLinkButtonLabel()
			{
				if (viewModel.CurrentTenants.Count > 0)
				{
					linkButtonLabel.Text = SR.LinkAnotherTenant;
					tenantListControl.TitleLabel.Text = SR.LinkAnotherTenant;
				}
				else
				{
					linkButtonLabel.Text = SR.LinkTenant;
					tenantListControl.TitleLabel.Text = SR.LinkTenant;
				}
			}

			/// <summary>
			/// Sets SR.LinkAnotherTenant whatever the count; the return handler recomputes it from
			/// CurrentTenants.
			/// </summary>
			private void LinkButton_Click(NEventArgs arg)
			{
				linkButtonLabel.Text = SR.LinkAnotherTenant;
				LinkButton.Visibility = ENVisibility.Collapsed;
				tenantListControl.GetWidget().Visibility = ENVisibility.Visible;
			}

			/// <summary>
			/// One tenant row: a name label and an unlink button. The constructor sets TenantId,
			/// Name and Phone before building, because the Tag and label text are read only at
			/// build time, so later property changes don't reach the widgets.
			/// </summary>
			public class TenantViewHolder : CardHolderViewModel.ITenantItem
			{
				public TenantViewHolder(int tenantId, string name, string phone)
				{
					this.TenantId = tenantId;
					this.Name = name;
					this.Phone = phone;
					InitializeComponents();
				}

				public NStackPanel MainLayout { get; private set; }

				public int TenantId { get; set; }

				public string Name { get; set; }

				public string Phone { get; set; }

				public NLabel NameLabel { get; set; }

				public CLabelButton UnlinkButton { get; set; }

				public void InitializeComponents()
				{
					MainLayout = new NStackPanel()
					{
						Direction = ENHVDirection.LeftToRight,
						HorizontalPlacement = ENHorizontalPlacement.Left,
						VerticalPlacement = ENVerticalPlacement.Top,
						FillMode = ENStackFillMode.Last,
						HorizontalSpacing = DipExtensions.Px2Dip(10),
						Tag = TenantId
					};

					// Name "A" with phone "123" gives "A - 123"; a null or empty phone gives just
					// "A".
					NameLabel = new NLabel(Name + (!string.IsNullOrEmpty(Phone) ? " - " + Phone : string.Empty))
					{
						Padding = new NMargins(5, 3, 3, 3),
						TextFill = new NColorFill(ThemeColors.Grey),
						MinWidth = DipExtensions.Px2Dip(450),
						MaxWidth = DipExtensions.Px2Dip(450),
						BorderThickness = new NMargins(1),
						Border = NBorder.CreateFilledBorder(ThemeColors.LightGrey)
					};
					NameLabel.Border.SetRadiuses(5);
					UnlinkButton = new CLabelButton(SR.Unlink)
					{
						Enabled = ApplicationContext.Current.SmartService.Operator.TenantListRight.HasFlag(AccessExtendedRights.AddRemoveTenants),
					};
					MainLayout.Add(NameLabel);
					MainLayout.Add(UnlinkButton);
				}
			}
		}

		public partial class TopPanelControl : ControlBase
		{
			NStackPanel mainPanel;
			NStackPanel quickAccessPanel;
			NStackPanel formStackPanel;
			private CardHolder parent;
			private CardHolderViewModel viewModel;
			private LastTransactionsView lastTransactionsControl;

			UI.Controls.PhotoControl.PhotoControl photoControl;
			private NLabel CardIdLabel;
			NPairBox NamePairBox;
			public NPairBox EmailPairBox;
			NPairBox TypePairBox;
			NPairBox CardHeaderAccessGroupPairBox;
			NPairBox LanguagePairBox;

			public CErrorMessageLabel NameErrorMessageLabel;
			public NLabel cardNumberLabel;
			public CErrorMessageLabel EmailErrorMessageLabel;

			/// <summary>
			/// Recomputed on each read as 19 px converted to device-independent units.
			/// </summary>
			double cardsLabelHeight => 19.Px2Dip();

			/// <summary>
			/// Widgets must exist before InitializeBindings references them; ShowCardID and
			/// VerifyLastTransactionButtonState run after the bindings are in place.
			/// </summary>
			public TopPanelControl(CardHolder parent, CardHolderViewModel viewModel)
			{
				this.parent = parent;
				this.viewModel = viewModel;

				InitializeComponents();

				InitializeBindings();

				ShowCardID();

				VerifyLastTransactionButtonState();
			}

			/// <summary>
			/// All bindings are one way from the view model. HIDVisibility goes through
			/// BooleanToENVisibilityConverter. ReadOnly goes through BooleanReverseConverter, so a
			/// read-only view model disables mainPanel and the Name, Email, Type and Filter labels.
			/// </summary>
			private void InitializeBindings()
			{
				this.Binding(viewModel, m => m.LastTransactionEnabled).On(LastTransactionsButton, b => b.Enabled).OneWay();
				this.Binding(viewModel, m => m.HidButtonEnabled).On(HIDButton, b => b.Enabled).OneWay();
				this.Binding(viewModel, m => m.HIDVisibility).On(HIDButton, b => b.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
				LdapBindings();
				this.Binding(viewModel, m => m.EnablePrint).On(PrintBadgeButton, b => b.Enabled).OneWay();

				this.Binding(viewModel, m => m.ReadOnly).On(mainPanel, c => c.Enabled).Converter(new BooleanReverseConverter()).OneWay();
				this.Binding(viewModel, m => m.ReadOnly).On(NameLabel, c => c.Enabled).Converter(new BooleanReverseConverter()).OneWay();
				this.Binding(viewModel, m => m.ReadOnly).On(EmailLabel, c => c.Enabled).Converter(new BooleanReverseConverter()).OneWay();
				this.Binding(viewModel, m => m.ReadOnly).On(TypeLabel, c => c.Enabled).Converter(new BooleanReverseConverter()).OneWay();
				this.Binding(viewModel, m => m.ReadOnly).On(FilterLabel, c => c.Enabled).Converter(new BooleanReverseConverter()).OneWay();
			}
		}
	}
}
