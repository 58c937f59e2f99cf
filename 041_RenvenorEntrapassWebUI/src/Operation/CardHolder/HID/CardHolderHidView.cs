/*
 * Shows one card holder's HID mobile access data as four selectable tables: part-number boxes,
 * invitations, mobile devices and mobile IDs, each with its action buttons. The constructor builds
 * the widgets, binds visibility and enabled state to a CardHolderHidViewModel, and wires the
 * buttons and table clicks to that view model. Data comes from the view model's LoadDataAsync.
 * Created loads it first, and each action loads it again after its service call. InitializeTables
 * then rebuilds every table from the view model's collections. Clicking a row writes its Tag back
 * into the matching Selected property. Each rebuild uses those properties to select the same rows
 * again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.HID;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.HID
{
   internal class CardHolderHidView : TabViewBase
   {
      #region Initialization

      /// <summary>
      /// The view model must exist before InitializeComponents runs, because the title label reads
      /// its CardHolderName. Bindings and commands are wired only after the widgets they point at
      /// exist.
      /// </summary>
      internal CardHolderHidView(CardModel cardModel) : base("CardHolderHID")
      {
         this.Title = SR.HIDMobileAccess;

         viewModel = new CardHolderHidViewModel(cardModel);
         // When a mobile ID's own delete button finishes, the tables are rebuilt from the view
         // model's current collections. No view-level reload is started here.
         viewModel.MobileIdDeleted += (sender, args) => InitializeTables();

         InitializeComponents();
         InitializeBindings();
         InitializeCommands();
      }

      public override NWidget GetTopWidget()
      {
         return topStackPanel;
      }

      public override NWidget GetCenterWidget()
      {
         return contentStackPanel;
      }

      /// <summary>
      /// Runs the first load when the view is created. A SmartServiceExceptionBase during loading
      /// shows an error and pops this view with a Cancel result, so the user never stays on an
      /// empty screen.
      /// </summary>
      public override async void Created()
      {
         base.Created();

         // IsBusy stays set across the await so the user cannot act while the first load is in
         // flight.
         this.IsBusy = true;
         try
         {
            await viewModel.LoadDataAsync(CancellationToken);
            InitializeTables();
            this.IsBusy = false;
         }
         catch (SmartServiceExceptionBase exception)
         {
            ApplicationContext.Current.WindowManager.ShowError(SR.Error, exception.Message);
            this.IsBusy = false;
            // Clears busy before popping, so the busy state does not stay on after the view
            // leaves.
            Navigation.PopView(1,true, ENWindowResult.Cancel);
         }
      }

      /// <summary>
      /// Rebuilds all four tables from scratch on every call, so this is safe to run after any
      /// reload. A table whose collection is null or empty is left with no header and no rows.
      /// After the rows are built, it selects again the rows whose Id matches the view model's
      /// current selection.
      /// </summary>
      private void InitializeTables()
      {
         boxesTable.Header.Clear();
         boxesTable.Body.Clear();
         invitationsTable.Header.Clear();
         invitationsTable.Body.Clear();
         mobileDevicesTable.Header.Clear();
         mobileDevicesTable.Body.Clear();
         mobileIdsTable.Header.Clear();
         mobileIdsTable.Body.Clear();

         // The header widths add up to 1213 (170+264+105+359+315). The other three tables sum to
         // nearly the same, so the tables line up in width.
         if (viewModel.PartNumbers != null && viewModel.PartNumbers.Any())
         {
            boxesTable.Header.Add(new CTableCell(SR.PartNumber) {PreferredWidth = 170},
               new CTableCell(SR.DisplayName) {PreferredWidth = 264},
               new CTableCell(SR.Quantity) {PreferredWidth = 105},
               new CTableCell(SR.Description) {PreferredWidth = 359},
               new CTableCell(SR.CardFormat) {PreferredWidth = 315});

            // Each row's Tag is the model object itself. The selection commands and the selection
            // restore below cast Tag back to HidPartNumberModel.
            foreach (var boxModel in viewModel.PartNumbers)
            {
               var partnumberLabel = new NLabel(boxModel.PartNumberName);
               var displayNameLabel = new NLabel(boxModel.FriendlyName);
               var quantityLabel = new NLabel(boxModel.AvailableQty.ToString());
               // Only the description wraps by word, because it is the one free-text column likely
               // to be longer than its 359-unit width.
               var descriptionLabel = new NLabel(boxModel.Description) {TextWrapMode = ENTextWrapMode.Word};
               var cardFormatLabel = new NLabel(boxModel.CardFormat);

               boxesTable.Add(boxModel, new object[] { partnumberLabel, displayNameLabel, quantityLabel, descriptionLabel,
                  cardFormatLabel });
            }
         }

         if (viewModel.Invitations != null && viewModel.Invitations.Any())
         {
            invitationsTable.Header.Add(new CTableCell(SR.Sent) {PreferredWidth = 275},
               new CTableCell(SR.Status) {PreferredWidth = 305},
               new CTableCell(SR.Code) {PreferredWidth = 379},
               new CTableCell(SR.ExpirationDate) {PreferredWidth = 255});

            foreach (var invitation in viewModel.Invitations)
            {
               var sentLabel = new NLabel(invitation.Sent.ToString());
               var statusLabel = new NLabel(invitation.Status);
               var codeLabel = new NLabel(invitation.InvitationCode);
               var expirationDateLabel = new NLabel(invitation.ExpirationDate.ToString());

               invitationsTable.Add(invitation, new object[] { sentLabel, statusLabel, codeLabel, expirationDateLabel });
            }
         }

         if (viewModel.CredentialContainers != null && viewModel.CredentialContainers.Any())
         {
            mobileDevicesTable.Header.Add(new CTableCell(SR.Status) {PreferredWidth = 394},
               new CTableCell(SR.Manufacturer) {PreferredWidth = 347},
               new CTableCell(SR.Model) {PreferredWidth = 474});

            foreach (var container in viewModel.CredentialContainers)
            {
               var statusLabel = new NLabel(container.Status);
               var manufacturerLabel = new NLabel(container.Manufacturer);
               var modelLabel = new NLabel(container.Model);

               mobileDevicesTable.Add(container, new object[] { statusLabel, manufacturerLabel, modelLabel });
            }
         }

         if (viewModel.MobileIds != null && viewModel.MobileIds.Any())
         {
            mobileIdsTable.Header.Add(new CTableCell(SR.FormattedCardNumber) {PreferredWidth = 220},
               new CTableCell(SR.Status) {PreferredWidth = 157},
               new CTableCell(SR.ReferenceCardNumber) {PreferredWidth = 276},
               new CTableCell(SR.PartNumber) {PreferredWidth = 209},
               new CTableCell(SR.CredentialContainer) {PreferredWidth = 244},
               new CTableCell(SR.Delete) {PreferredWidth = 106});

            // Must run before the loop: the MobileIds items are HidMobileCredentialViewModel
            // objects whose Model and Delete button the rows use.
            viewModel.CreateMobileCredentialViewModels(CancellationToken);

            foreach (var mobileCredential in viewModel.MobileIds)
            {
               var formattedCardNymberLabel = new NLabel(mobileCredential.Model.FormattedCardNumber);
               var statusLabel = new NLabel(mobileCredential.Model.Status);
               var referenceLabel = new NLabel(mobileCredential.Model.ReferenceCardNumber);
               var partNumberLabel = new NLabel(mobileCredential.Model.PartNumberName);
               var credentialContainerLabel = new NLabel(mobileCredential.Model.CredentialContainer.Model)
                  {TextWrapMode = ENTextWrapMode.Word};

               // The delete cell holds the credential view model's own button rather than a new
               // one. Its click is handled there, and that handler raises MobileIdDeleted, which
               // is wired in the constructor.
               var deleteButton = mobileCredential.Delete;
               deleteButton.HorizontalPlacement = ENHorizontalPlacement.Center;

               mobileIdsTable.Add(mobileCredential, new object[] { formattedCardNymberLabel, statusLabel, referenceLabel,
                  partNumberLabel, credentialContainerLabel, deleteButton });
            }
         }

         // Matching is by Id, not by reference, so a selection made before a reload still finds
         // its row when the reloaded collection holds new instances with the same Id. With no
         // selection, the right side is null and no row whose Id has a value matches.
         var partNumberRow = boxesTable.Body.Rows.FirstOrDefault(r => ((HidPartNumberModel)r.Tag).Id == viewModel.SelecetedPartNumber?.Id);
         if (partNumberRow != null)
         {
            partNumberRow.Selected = true;
         }

         var invitationRow = invitationsTable.Body.Rows.FirstOrDefault(r => ((HidUserInvitationModel)r.Tag).Id == viewModel.SelectedInvitation?.Id);
         if (invitationRow != null)
         {
            invitationRow.Selected = true;
         }

         var credentialContainerRow = mobileDevicesTable.Body.Rows.FirstOrDefault(r => ((HidCredentialContainerModel)r.Tag).Id == viewModel.SelectedCredentialContainer?.Id);
         if (credentialContainerRow != null)
         {
            credentialContainerRow.Selected = true;
         }

         // Mobile ID rows are tagged with the credential view model, so the comparison goes
         // through Model.Id on both sides.
         var mobileCredentialRow = mobileIdsTable.Body.Rows.FirstOrDefault(r => ((HidMobileCredentialViewModel)r.Tag).Model.Id == viewModel.SelectedMobileId?.Model.Id);
         if (mobileCredentialRow != null)
         {
            mobileCredentialRow.Selected = true;
         }
      }

      /// <summary>
      /// All bindings are one-way from view model to widget. The view model decides which sections
      /// are visible and whether the delete-user button is enabled, and the widgets never write
      /// these values back.
      /// </summary>
      private void InitializeBindings()
      {
         this.Binding(viewModel, model => model.DeleteHidUserEnabled).
            On(deleteHIDUserButton, b => b.Enabled).OneWay(true);

         this.Binding(viewModel, model => model.TopVisibility).
            On(nameStackPanel, s => s.Visibility).OneWay(true);

         this.Binding(viewModel, model => model.PartNumberBoxesOfCardsVisibility).
            On(boxesStackPanel, s => s.Visibility).OneWay(true);

         this.Binding(viewModel, model => model.InvitationsVisibility).
            On(invitationStackPanel, s => s.Visibility).OneWay(true);

         this.Binding(viewModel, model => model.CredentialContainersVisibility).
            On(mobileDevicesStackPanel, s => s.Visibility).OneWay(true);

         this.Binding(viewModel, model => model.MobileIdsVisibility).
            On(mobileIDStackPanel, s => s.Visibility).OneWay(true);
      }

      /// <summary>
      /// Every action runs through the view model's command helper. The async lambdas are wrapped
      /// in Action, so exceptions other than those caught inside each handler are not observed
      /// here.
      /// </summary>
      private void InitializeCommands()
      {
         this.Command(viewModel, m => new Action(async () => await RefreshHid())).
            ClickOn(refreshButton, false);

         // Back leaves the view with a Cancel result, the same result Created uses after a failed
         // first load.
         backButton.Click += args =>
         {
            Navigation.PopView(ENWindowResult.Cancel);
         };

         // Fires on mouse down in the table and copies the selected row's Tag into the view model.
         // With no selected row the null-conditional yields null, which clears the selection.
         this.Command(viewModel, m => new Action(() =>
         {
            m.SelecetedPartNumber = (HidPartNumberModel)boxesTable.Body.SelectedRow?.Tag;
         })).MouseDownOn(boxesTable);

         this.Command(viewModel, m => new Action(() =>
         {
            m.SelectedInvitation = (HidUserInvitationModel)invitationsTable.Body.SelectedRow?.Tag;
         })).MouseDownOn(invitationsTable);

         this.Command(viewModel, m => new Action(() =>
         {
            m.SelectedCredentialContainer = (HidCredentialContainerModel)mobileDevicesTable.Body.SelectedRow?.Tag;
         })).MouseDownOn(mobileDevicesTable);

         this.Command(viewModel, m => new Action(() =>
         {
            m.SelectedMobileId = (HidMobileCredentialViewModel)mobileIdsTable.Body.SelectedRow?.Tag;
         })).MouseDownOn(mobileIdsTable);

         this.Command(viewModel, m => new Action(async () => await SendInvitationIssueMobileId())).
            ClickOn(sendInvitationIssueMobileIdButton, false);

         this.Command(viewModel, m => new Action(async () => await SendInvitation())).
            ClickOn(sendInvitationButton, false);

         this.Command(viewModel, m => new Action(async () => await IssueCredentials())).
            ClickOn(issueCredentialButton, false);

         this.Command(viewModel, m => new Action(async () => await DeleteHidUser())).
            ClickOn(deleteHIDUserButton, false);
      }

      /// <summary>
      /// Reloads on request. After a failure it still rebuilds the tables, so they show whatever
      /// the view model holds after the failed call. IsBusy is cleared in both paths.
      /// </summary>
      private async Task RefreshHid()
      {
         this.ResetErrorLabels();

         this.IsBusy = true;
         try
         {
            await viewModel.LoadDataAsync(CancellationToken);
         }
         catch (SmartServiceExceptionBase exception)
         {
            ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exception.Message, exception);
            this.IsBusy = false;
         }
         InitializeTables();
         this.IsBusy = false;
      }

      /// <summary>
      /// Needs a selected part number. Otherwise nothing is sent and the error label under the
      /// boxes table is shown, with the text set when it was created. On success the data is
      /// reloaded so the new invitation and mobile ID appear.
      /// </summary>
      private async Task SendInvitationIssueMobileId()
      {
         this.ResetErrorLabels();
         if (viewModel.SelecetedPartNumber != null)
         {
            this.IsBusy = true;

            try
            {
               await viewModel.SendInvitationAndIssueMobileIdAsync(CancellationToken);
               await viewModel.LoadDataAsync(CancellationToken);
            }
            catch (SmartServiceExceptionBase exception)
            {
               ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exception.Message, exception);
            }

            // Runs after either outcome of the try, so a failed send still leaves the tables
            // rebuilt and the busy state cleared.
            InitializeTables();
            this.IsBusy = false;
         }
         else
         {
            sendInvitationIssueMobileIdErrorLabel.Visibility = ENVisibility.Visible;
         }
      }

      /// <summary>
      /// Follows the same pattern as SendInvitationIssueMobileId: a part number must be selected,
      /// and the send is followed by a full reload. Its error label sits under the invitations
      /// table instead.
      /// </summary>
      private async Task SendInvitation()
      {
         this.ResetErrorLabels();
         if (viewModel.SelecetedPartNumber != null)
         {
            this.IsBusy = true;

            try
            {
               await viewModel.SendInvitationAsync(CancellationToken);
               await viewModel.LoadDataAsync(CancellationToken);
            }
            catch (SmartServiceExceptionBase exception)
            {
               ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exception.Message, exception);
            }

            InitializeTables();
            this.IsBusy = false;
         }
         else
         {
            sendInvitationErrorLabel.Visibility = ENVisibility.Visible;
         }
      }

      /// <summary>
      /// Needs both a mobile device and a part number to be selected. It refuses to issue a second
      /// mobile ID to a device that already has one, by checking every loaded mobile ID's container
      /// Id against the selected device.
      /// </summary>
      private async Task IssueCredentials()
      {
         this.ResetErrorLabels();
         if (viewModel.SelectedCredentialContainer != null && viewModel.SelecetedPartNumber != null)
         {
            // For example, if the selected device has Id 7 and any loaded mobile ID's
            // CredentialContainer.Id is 7, nothing is sent and the already-issued message is shown
            // instead.
            if (viewModel.MobileIds.Any(m => m.Model.CredentialContainer.Id == viewModel.SelectedCredentialContainer.Id) == false)
            {
               this.IsBusy = true;

               try
               {
                  await viewModel.IssueCredentialsAsync(CancellationToken);
                  await viewModel.LoadDataAsync(CancellationToken);
               }
               catch (SmartServiceExceptionBase exception)
               {
                  ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exception.Message, exception);
               }
               InitializeTables();
               this.IsBusy = false;
            }
            else
            {
               this.issueCredentialErrorLabel.Text = SR.MobileIdAlreadyIssuedError;
               this.issueCredentialErrorLabel.Visibility = ENVisibility.Visible;
            }
         }
         else
         {
            // The message names exactly what is missing: both, only the device, or only the part
            // number. This one label is shared by all these cases, which is why its text is set
            // here and not when it was created.
            if (viewModel.SelectedCredentialContainer == null && viewModel.SelecetedPartNumber == null)
            {
               this.issueCredentialErrorLabel.Text = SR.PleaseSelectAPartNumberAndAMobileDevice;
            }
            else if (viewModel.SelectedCredentialContainer == null)
            {
               this.issueCredentialErrorLabel.Text = SR.PleaseSelectAMobileDevice;
            }
            else if (viewModel.SelecetedPartNumber == null)
            {
               this.issueCredentialErrorLabel.Text = SR.PleaseSelectAPartNumber;
            }
            this.issueCredentialErrorLabel.Visibility = ENVisibility.Visible;
         }
      }

      /// <summary>
      /// Deleting the HID user goes ahead only when the user answers OK in the confirmation dialog.
      /// After the delete the data is reloaded and the tables rebuilt, even if the delete threw.
      /// </summary>
      private async Task DeleteHidUser()
      {
         if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.Delete, SR.DeleteHIDUserConfirmation, true).WindowResult == ENWindowResult.OK)
         {
            IsBusy = true;
            try
            {
               await viewModel.DeleteHidUserAsync(CancellationToken);
               await viewModel.LoadDataAsync(CancellationToken);
            }
            catch (SmartServiceExceptionBase exception)
            {
               ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exception.Message, exception);
            }
            InitializeTables();
            IsBusy = false;
         }
      }

      /// <summary>
      /// Runs at the start of each guarded action, so only the message from the latest click stays
      /// visible.
      /// </summary>
      private void ResetErrorLabels()
      {
         this.sendInvitationErrorLabel.Visibility = ENVisibility.Collapsed;
         this.issueCredentialErrorLabel.Visibility = ENVisibility.Collapsed;
         this.sendInvitationIssueMobileIdErrorLabel.Visibility = ENVisibility.Collapsed;
      }

      #endregion

      #region **UI

      /// <summary>
      /// Builds the whole widget tree once. The top panel holds Back and Refresh. The content panel
      /// runs left to right: the name panel with the delete-user button, then a bottom panel with
      /// the four table sections in order.
      /// </summary>
      protected void InitializeComponents()
      {
         this.topStackPanel = new NStackPanel { UserClass = "HeaderContainer", Direction = ENHVDirection.TopToBottom };
         this.topStackPanel.AddUserClass("StackPanelVerticalSpacingSmall");

         backButton = new CSecondaryButton(SR.Back);
         refreshButton = new CSecondaryButton(SR.Refresh);

         topStackPanel.Add(backButton);
         topStackPanel.Add(refreshButton);
         this.contentStackPanel = new NStackPanel { UserClass = "HIDContainer", Direction = ENHVDirection.LeftToRight };
         this.nameStackPanel = new NStackPanel
         {
            UserClass = "HIDContainerTitle",
            VerticalPlacement = ENVerticalPlacement.Top,
            Direction = ENHVDirection.Stacked,
            FillMode = ENStackFillMode.Last,
            FitMode = ENStackFitMode.Last
         };

         nameLabel = new CH1Label(viewModel.CardHolderName);
         deleteHIDUserButton = new NButton(SR.DeleteHIDUser);

         nameStackPanel.Add(nameLabel);
         nameStackPanel.Add(deleteHIDUserButton);
         contentStackPanel.Add(nameStackPanel);

         this.bottomStackPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };

         boxesStackPanel = new NStackPanel();
         // Caps the boxes table at 190 units of height. Auto-sizing from cell content is turned
         // off so the header PreferredWidth values set the column widths.
         this.boxesTable = new CTable { MaxHeight = 190 };
         boxesTable.UserClass = "GridView.TableWithBorder";
         boxesTable.AddUserClass("HIDTable");
         boxesTable.ColumnAutoSizeWithBodyCellContent = false;
         boxesTable.SelectionMode = ENSelectionMode.Single;

         this.boxesListViewHeaderLabel = new CH1Label(SR.PartNumberBoxesOfCardsInventory) { UserClass = "Separator" };
         boxesListViewHeaderLabel.Padding = new NMargins(0, 0, 0, 10);

         sendInvitationIssueMobileIdButton = new NButton(SR.SendInvitationIssueMobileID);
         sendInvitationIssueMobileIdErrorLabel = new CErrorMessageLabel(SR.PleaseSelectAPartNumber);
         // The button sits on the right with the error label beside it, aligned to the button's
         // content edge.
         sendInvitationIssueMobileIdPairBox = new NPairBox(sendInvitationIssueMobileIdButton, sendInvitationIssueMobileIdErrorLabel)
         { UserClass = "HIDPairBox", HorizontalPlacement = ENHorizontalPlacement.Right, BoxesRelation = ENPairBoxRelation.Box2AlignedWithContentEdgeOfBox1 };
         // The 10-unit gap between button and label applies only while the label takes up width. A
         // collapsed label leaves the button with no gap.
         sendInvitationIssueMobileIdPairBox.SetFx(NPairBox.SpacingProperty, "IF(Box2.Width > 0, 10, 0)");

         boxesStackPanel.Add(boxesListViewHeaderLabel);
         boxesStackPanel.Add(boxesTable);
         boxesStackPanel.Add(sendInvitationIssueMobileIdPairBox);
         bottomStackPanel.Add(boxesStackPanel);

         invitationStackPanel = new NStackPanel();
         this.invitationsTable = new CTable();
         invitationsTable.UserClass = "GridView.TableWithBorder";
         invitationsTable.AddUserClass("HIDTable");
         invitationsTable.SelectionMode = ENSelectionMode.Single;

         this.invitationsListViewHeaderLabel = new CH1Label(SR.Invitations) { UserClass = "Separator" };
         invitationsListViewHeaderLabel.Padding = new NMargins(0, 0, 0, 10);

         sendInvitationButton = new NButton(SR.SendInvitation);
         sendInvitationErrorLabel = new CErrorMessageLabel(SR.PleaseSelectAPartNumber);
         sendInvitationPairBox = new NPairBox(sendInvitationButton, sendInvitationErrorLabel)
         { UserClass = "HIDPairBox", HorizontalPlacement = ENHorizontalPlacement.Right, BoxesRelation = ENPairBoxRelation.Box2AlignedWithContentEdgeOfBox1 };
         sendInvitationPairBox.SetFx(NPairBox.SpacingProperty, "IF(Box2.Width > 0, 10, 0)");
         invitationStackPanel.Add(invitationsListViewHeaderLabel);
         invitationStackPanel.Add(invitationsTable);
         invitationStackPanel.Add(sendInvitationPairBox);

         bottomStackPanel.Add(invitationStackPanel);

         mobileDevicesStackPanel = new NStackPanel();
         this.mobileDevicesTable = new CTable();
         mobileDevicesTable.UserClass = "GridView.TableWithBorder";
         mobileDevicesTable.AddUserClass("HIDTable");
         mobileDevicesTable.SelectionMode = ENSelectionMode.Single;

         this.mobileDevicesListViewHeaderLabel = new CH1Label(SR.MobileDevices) { UserClass = "Separator" };
         mobileDevicesListViewHeaderLabel.Padding = new NMargins(0, 0, 0, 10);

         mobileDevicesStackPanel.Add(mobileDevicesListViewHeaderLabel);
         mobileDevicesStackPanel.Add(mobileDevicesTable);

         bottomStackPanel.Add(mobileDevicesStackPanel);

         mobileIDStackPanel = new NStackPanel();
         this.mobileIdsTable = new CTable { ColumnAutoSizeWithBodyCellContent = false };
         mobileIdsTable.UserClass = "GridView.TableWithBorder";
         mobileIdsTable.AddUserClass("HIDTable");
         mobileIdsTable.SelectionMode = ENSelectionMode.Single;

         issueCredentialButton = new NButton(SR.IssueCredential);
         // Created with no text because IssueCredentials sets the message for each case before
         // showing it.
         issueCredentialErrorLabel = new CErrorMessageLabel();
         issueCredentialPairBox = new NPairBox(issueCredentialButton, issueCredentialErrorLabel)
         { UserClass = "HIDPairBox", HorizontalPlacement = ENHorizontalPlacement.Right, BoxesRelation = ENPairBoxRelation.Box2AlignedWithContentEdgeOfBox1 };
         issueCredentialPairBox.SetFx(NPairBox.SpacingProperty, "IF(Box2.Width > 0, 10, 0)");

         this.mobileIDListViewHeaderLabel = new CH1Label(SR.MobileID) { UserClass = "Separator" };
         mobileIDListViewHeaderLabel.Padding = new NMargins(0, 0, 0, 10);

         mobileIDStackPanel.Add(mobileIDListViewHeaderLabel);
         mobileIDStackPanel.Add(mobileIdsTable);
         mobileIDStackPanel.Add(issueCredentialPairBox);

         bottomStackPanel.Add(mobileIDStackPanel);

         contentStackPanel.Add(bottomStackPanel);

         // Turns on the layout-update callback that OnLayoutUpdated handles, which keeps the pair
         // boxes placed against their tables.
         AttachToLayoutUpdate = true;
      }

      /// <summary>
      /// After each layout pass, sets each action pair box's right margin to its table's X
      /// position. For example, a table laid out at X = 20 gives its pair box a 20-unit right
      /// margin, so the right-placed buttons stay in step with the table's offset. The mobile
      /// devices section has no pair box and is skipped.
      /// </summary>
      protected override void OnLayoutUpdated()
      {
         base.OnLayoutUpdated();

         void UpdatePairBox(NPairBox pairbox, CTable table)
         {
            pairbox.Margins = new NMargins(0, 0, table.X, 0);
         }
         UpdatePairBox(sendInvitationIssueMobileIdPairBox, boxesTable);
         UpdatePairBox(sendInvitationPairBox, invitationsTable);
         UpdatePairBox(issueCredentialPairBox, mobileIdsTable);
      }

      #endregion

      #region Data Members

      #region View Models

      /// <summary>
      /// Holds all loaded data and the current selections. Every table rebuild reads from it, and
      /// every row click writes to it.
      /// </summary>
      private CardHolderHidViewModel viewModel;
      #endregion
      #region NBoxElement

      private CSecondaryButton backButton;
      private CSecondaryButton refreshButton;
      private NButton deleteHIDUserButton;
      private CFSButton deletebutton;
      private CFSButton resendbutton;
      #endregion
      #region NLabel

      private NLabel nameLabel;
      #endregion

      #region NStackPanel

      private NStackPanel topStackPanel;
      private NStackPanel contentStackPanel;
      private NStackPanel nameStackPanel;
      #endregion

      /// <summary>
      /// Horizontal row that holds the four section panels. Each section panel's visibility is
      /// bound to its own view model flag.
      /// </summary>
      private NStackPanel bottomStackPanel;
      private NStackPanel boxesStackPanel;
      /// <summary>
      /// Rows are tagged with HidPartNumberModel. The selected row feeds SelecetedPartNumber, which
      /// all three issuing actions require.
      /// </summary>
      private CTable boxesTable;
      private CH1Label boxesListViewHeaderLabel;
      private NButton sendInvitationIssueMobileIdButton;
      private CErrorMessageLabel sendInvitationIssueMobileIdErrorLabel;
      private NPairBox sendInvitationIssueMobileIdPairBox;

      private NStackPanel invitationStackPanel;
      /// <summary>
      /// Rows are tagged with HidUserInvitationModel and feed SelectedInvitation.
      /// </summary>
      private CTable invitationsTable;
      private NButton sendInvitationButton;
      private CErrorMessageLabel sendInvitationErrorLabel;
      private NPairBox sendInvitationPairBox;

      private NStackPanel mobileDevicesStackPanel;
      /// <summary>
      /// Rows are tagged with HidCredentialContainerModel. The selected device is what
      /// IssueCredentials checks against existing mobile IDs.
      /// </summary>
      private CTable mobileDevicesTable;
      private CH1Label mobileDevicesListViewHeaderLabel;

      private NButton issueCredentialButton;
      private NPairBox issueCredentialPairBox;
      /// <summary>
      /// Shared by every IssueCredentials failure case. Its text is replaced before each display.
      /// </summary>
      private CErrorMessageLabel issueCredentialErrorLabel;

      private NStackPanel mobileIDStackPanel;
      /// <summary>
      /// Rows are tagged with HidMobileCredentialViewModel rather than a plain model, because each
      /// row also hosts that view model's delete button.
      /// </summary>
      private CTable mobileIdsTable;
      private CH1Label mobileIDListViewHeaderLabel;

      private CH1Label invitationsListViewHeaderLabel;

      #endregion
   }
}
