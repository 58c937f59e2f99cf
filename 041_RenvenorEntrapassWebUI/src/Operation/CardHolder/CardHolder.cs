/*
 * Lays out the card holder editor: the CardHolder tab view stacks a header, a top panel and a
 * bottom panel, all built over one CardHolderViewModel. The header's status switch writes the
 * model's State, and its cancel and close buttons pop the view. Its OK button runs a command that
 * first requires a non-empty name; SaveAsync then checks every access-level row before saving. The
 * top panel binds the name, e-mail and five card rows to the model. AccessLevelControl builds one
 * row per site and registers it in AccessLevelItems, the list SaveAsync checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Printing.Badge;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// The card holder editor: the header (state, name, save), the top panel (picture, name, e-mail,
    /// the five cards) and the bottom panel's sections (access levels, options, badge, tenants,
    /// additional information, comments).
    /// </summary>
    public partial class CardHolder : TabViewBase
    {
        private readonly CardHolderViewModel viewModel;
        private NStackPanel mainPanel;

        public CardHolder(CardHolderViewModel viewModel)
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Cardholder))
        {
            this.viewModel = viewModel;
            Title = string.IsNullOrEmpty(viewModel.Model.UserName) ? SR.Cardholder : viewModel.Model.UserName;
            // Components come first because InitializeCommands attaches to
            // Header.OkCancel.OkButton, which exists only after InitializeComponents.
            InitializeComponents();
            InitializeCommands();
        }

        public CardHolderViewModel ViewModel => viewModel;

        public HeaderControl Header { get; private set; }

        public TopPanelControl TopPanel { get; private set; }

        public BottomPanelControl BottomPanel { get; private set; }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel { VerticalSpacing = 10, Margins = new NMargins(20, 10, 20, 20) };
            Header = CreateControl(() => new HeaderControl());
            // The name and status are copied once here, not bound. The header keeps showing the
            // values from construction time.
            Header.CardHolderName.Text = viewModel.Model.UserName;
            Header.StatusSwitchControl.Checked = viewModel.CardHolderValid;
            // Checked maps to CardStates.Valid and unchecked to CardStates.Invalid, cast to the
            // model's StateType.
            Header.StatusSwitchControl.SelectedValueChanged += arg => viewModel.Model.State = (StateType)(Header.StatusSwitchControl.Checked ? CardStates.Valid : CardStates.Invalid);
            // Cancel and close both pop the view with no arguments, unlike SaveAsync, which passes
            // OK and the holder's id.
            Header.OkCancel.CancelButton.Click += arg => Navigation.PopView();
            Header.CloseButton.Click += arg => Navigation.PopView();
            // The top panel receives this view as well as the view model.
            TopPanel = CreateControl(() => new TopPanelControl(this, viewModel));
            BottomPanel = CreateControl(() => new BottomPanelControl(viewModel));
            mainPanel.Add(Header);
            mainPanel.Add(TopPanel);
            mainPanel.Add(BottomPanel);
        }

        private void InitializeCommands()
        {
            // Only the empty-name rule is checked before the command runs; access levels are
            // checked later, inside SaveAsync.
            var validator = new InlineValidator<CardHolderViewModel>();
            validator.RuleFor(m => m.Model.UserName).NotEmpty().WithMessage(SR.NameRequired);
            // The command receives a plain Action that starts SaveAsync; the command does not wait
            // for it to finish.
            this.Command(viewModel, m => new Action(async () => await SaveAsync()))
                .ClickOn(Header.OkCancel.OkButton)
                .Validate(validator);
        }

        /// <summary>
        /// Saves the card holder once its access levels pass their checks, and goes back to the list
        /// with OK and the holder's id (the list reloads and selects it).
        /// </summary>
        private async Task SaveAsync()
        {
            // Checking stops at the first failing row and shows only that row's first error. No
            // save is attempted then.
            var accessLevelValidator = new CardholderAccessLevelValidator();
            foreach (var item in viewModel.AccessLevelItems)
            {
                var result = accessLevelValidator.Validate(item);
                if (!result.IsValid)
                {
                    ApplicationContext.Current.WindowManager.ShowError(SR.Error, result.Errors[0].ErrorMessage);
                    return;
                }
            }

            // When the view model's save returns false, the view stays open with its edits.
            if (await viewModel.SaveAsync(CancellationToken))
            {
                // Saved: what was changed (such as an access level chosen) is no longer unsaved.
                IsDirty = false;
                Navigation.PopView(ENWindowResult.OK, viewModel.Model.Id);
            }
        }

        public partial class TopPanelControl
        {
            private CTextBox nameTextBox;
            private CTextBox emailTextBox;

            public CLabelButton LastTransactionsButton { get; private set; }

            public NButton HIDButton { get; private set; }

            public NButton PrintBadgeButton { get; private set; }

            public NLabel NameLabel { get; private set; }

            public NLabel EmailLabel { get; private set; }

            public NLabel TypeLabel { get; private set; }

            public NLabel FilterLabel { get; private set; }

            public NStackPanel GridPanel { get; private set; }

            public CTableForm GridTable { get; private set; }

            public NStackPanel RightDockPanel { get; private set; }

            public CTextBox NameTextBox => nameTextBox;

            public CTextBox EmailTextBox => emailTextBox;

            private void InitializeComponents()
            {
                // Three columns from left to right: the photo, the form, and the right-hand stack
                // that holds the card list.
                mainPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 20, VerticalPlacement = ENVerticalPlacement.Top };
                photoControl = CreateControl(() => new UI.Controls.PhotoControl.PhotoControl(viewModel.PhotoViewModel));
                mainPanel.Add(photoControl);

                formStackPanel = new NStackPanel { VerticalSpacing = 8 };
                formStackPanel.Add(CardIdLabel = new NLabel());
                NameLabel = new NLabel(SR.Name);
                nameTextBox = new CTextBox { MinWidth = 250, MaxLength = 50 };
                NameErrorMessageLabel = new CErrorMessageLabel();
                // Each field is a pair box of a label and a nested pair, with the text box above
                // its error label.
                formStackPanel.Add(NamePairBox = new NPairBox(NameLabel, new NPairBox(nameTextBox, NameErrorMessageLabel) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2 }));
                EmailLabel = new NLabel(SR.Email);
                emailTextBox = new CTextBox { MinWidth = 250 };
                EmailErrorMessageLabel = new CErrorMessageLabel();
                formStackPanel.Add(EmailPairBox = new NPairBox(EmailLabel, new NPairBox(emailTextBox, EmailErrorMessageLabel) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2 }));
                TypeLabel = new NLabel(SR.CardType);
                // The card type and filter are plain labels holding the model values as they were
                // at build time.
                formStackPanel.Add(TypePairBox = new NPairBox(TypeLabel, new NLabel(viewModel.Model.CardType)));
                FilterLabel = new NLabel(SR.Filter);
                formStackPanel.Add(CardHeaderAccessGroupPairBox = new NPairBox(FilterLabel, new NLabel(viewModel.Model.CardFilter)));
                formStackPanel.Add(PrintBadgeButton = new NButton(SR.PrintBadge));
                mainPanel.Add(formStackPanel);

                RightDockPanel = new NStackPanel();
                mainPanel.Add(RightDockPanel);
                // The factory is assigned before the card list is set up. The loop below casts
                // every entry of viewModel.Cards to CardItemViewHolder, and that cast throws for
                // an entry of any other type.
                viewModel.CreateCardItemFunc = index => new CardItemViewHolder(index);
                SetupCardsListView();
                foreach (var item in viewModel.Cards)
                {
                    var card = (CardItemViewHolder)item;
                    SetupCardItem(card);
                    // card is declared inside the loop, so each clear handler keeps its own row
                    // and clears it by that row's RefIndex.
                    card.ClearButton.Click += arg => ClearCard(card.RefIndex);
                }
            }

            /// <summary>
            /// The name, e-mail and each card row edit the card holder's model; the fields filled from the
            /// directory (LDAP) stay disabled.
            /// </summary>
            private void LdapBindings()
            {
                this.Binding(viewModel, m => m.Model.UserName).On(nameTextBox, t => t.Text).ErrorMessage(NameErrorMessageLabel).TwoWay();
                this.Binding(viewModel, m => m.Model.Email).On(emailTextBox, t => t.Text).ErrorMessage(EmailErrorMessageLabel).TwoWay();
                var model = viewModel.Model;
                // Rows 0 to 4 map to the model's numbered fields 1 to 5. BindCard reads
                // viewModel.Cards at the given index, so Cards must hold at least five rows.
                BindCard(0, m => m.CardNumber1, m => m.EndDate1, m => m.Trace1, m => m.CardState1);
                BindCard(1, m => m.CardNumber2, m => m.EndDate2, m => m.Trace2, m => m.CardState2);
                BindCard(2, m => m.CardNumber3, m => m.EndDate3, m => m.Trace3, m => m.CardState3);
                BindCard(3, m => m.CardNumber4, m => m.EndDate4, m => m.Trace4, m => m.CardState4);
                BindCard(4, m => m.CardNumber5, m => m.EndDate5, m => m.Trace5, m => m.CardState5);
            }

            /// <summary>
            /// The number and end date are bound two-way. Trace, the lost/stolen box and the state
            /// label are filled once from the model. Later trace changes go back through SetTrace;
            /// the other two are not written back from here.
            /// </summary>
            private void BindCard(int index, System.Linq.Expressions.Expression<Func<CardModel, string>> number, System.Linq.Expressions.Expression<Func<CardModel, DateTime?>> endDate,
                System.Linq.Expressions.Expression<Func<CardModel, bool?>> trace, Func<CardModel, CardNumberStates?> state)
            {
                var card = (CardItemViewHolder)viewModel.Cards[index];
                this.Binding(viewModel.Model, number).On(card.CardNumberEditText, t => t.Text).TwoWay();
                this.Binding(viewModel.Model, endDate).On(card.EndDateTextBox, t => t.SelectedDate).TwoWay();
                // The compiled expression reads the row's trace flag once; a null value shows as
                // unchecked.
                card.TraceCheckBox.Checked = trace.Compile()(viewModel.Model) ?? false;
                card.TraceCheckBox.CheckedChanged += arg => SetTrace(index, card.TraceCheckBox.Checked);
                // Checked only for StolenLost. A null state leaves the box unchecked, and the
                // label then shows SR.StateHere.
                card.LostStolenCheckBox.Checked = state(viewModel.Model) == CardNumberStates.StolenLost;
                card.StateLabel.Text = state(viewModel.Model)?.ToString() ?? SR.StateHere;
            }

            /// <summary>
            /// Writes the flag into the numbered model field for the row, so row 2 sets Trace3. An
            /// index outside 0 to 4 changes nothing.
            /// </summary>
            private void SetTrace(int index, bool trace)
            {
                switch (index)
                {
                    case 0: viewModel.Model.Trace1 = trace; break;
                    case 1: viewModel.Model.Trace2 = trace; break;
                    case 2: viewModel.Model.Trace3 = trace; break;
                    case 3: viewModel.Model.Trace4 = trace; break;
                    case 4: viewModel.Model.Trace5 = trace; break;
                }
            }
        }

        public partial class BottomPanelControl
        {
            private readonly CardHolderViewModel viewModel;
            private NStackPanel mainPanel;
            private NButton currentSelectedButton;
            private ControlBase currentSelectedContent;

            public BottomPanelControl(CardHolderViewModel viewModel)
            {
                this.viewModel = viewModel;
                // The menu row sits above the content stack, and InitializeMenuPanel runs only
                // after both exist.
                mainPanel = new NStackPanel { VerticalSpacing = 10 };
                mainPanel.Add(MenuPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 5 });
                mainPanel.Add(ContentPanel = new NStackPanel());
                InitializeMenuPanel();
            }

            public NStackPanel MenuPanel { get; private set; }

            public NStackPanel ContentPanel { get; private set; }

            public CSectionButton AccessLevelButton { get; private set; }

            public CSectionButton OptionsButton { get; private set; }

            public CSectionButton BadgeButton { get; private set; }

            public CSectionButton TenantsButton { get; private set; }

            public CSectionButton AdditionalInformationButton { get; private set; }

            public CSectionButton CommentsButton { get; private set; }

            public CSectionButton SaltoButton { get; private set; }

            public AccessLevelControl AccessLevel { get; private set; }

            public OptionsContent Options { get; private set; }

            public BadgeContent Badge { get; private set; }

            public TenantsContent Tenants { get; private set; }

            public AdditionalInformationContent AdditionalInformation { get; private set; }

            public CommentContent Comment { get; private set; }

            public SaltoContent SaltoContent { get; private set; }

            public override NWidget GetWidget()
            {
                return mainPanel;
            }
        }

        public partial class OptionsContent
        {
            /// <summary>
            /// Adds the header and the given inner panel to container. It then fills inner with two
            /// columns: extended delay, passback and multi-swipe on the left, and the
            /// privileged-operation box and supervisor level on the right.
            /// </summary>
            private void InitializePrivilegesPanel(NStackPanel container, NStackPanel inner)
            {
                container.Add(privilegesHeader = new CardHolderSectionHeader(SR.Access));
                container.Add(inner);

                privilegeLeftStack = new NStackPanel { VerticalSpacing = 10 };
                privilegeLeftStack.Add(ExtendedDelayCheckBox = new NCheckBox(SR.ExtendedDelay));
                privilegeLeftStack.Add(DisablePassbackCheckBox = new NCheckBox(SR.DisablePassback));
                privilegeLeftStack.Add(MultiSwipeCheckBox = new NCheckBox(SR.MultiSwipe));

                privilegeRightStack = new NStackPanel { VerticalSpacing = 10 };
                privilegeRightStack.Add(PrivilegeOperationCheckBox = new NCheckBox(SR.PrivilegedOperation));
                SupervisorLabel = new NLabel(SR.SupervisorLevel);
                // The supervisor level is limited to 0 through 9.
                SupervisorLevelUpDown = new CNumericUpDown { Minimum = 0, Maximum = 9, HorizontalPlacement = ENHorizontalPlacement.Left };
                privilegeRightStack.Add(supervisorBox = new NPairBox { Box1 = SupervisorLabel, Box2 = SupervisorLevelUpDown, BoxesRelation = ENPairBoxRelation.HorizonalVCenter, Spacing = 5 });

                inner.Add(privilegeLeftStack);
                inner.Add(privilegeRightStack);
            }

            /// <summary>
            /// The section titles take the theme's title look, as the Salto section's title does.
            /// </summary>
            private void SetTheming()
            {
                // All four headers must exist before this runs; a null one throws a
                // NullReferenceException.
                foreach (var header in new[] { validationHeader, pinHeader, usageHeader, privilegesHeader })
                {
                    header.TitleLabel.AddUserClass("ControllerConfigTitle");
                }
            }
        }

        public partial class SaltoContent
        {
            private readonly CardHolderViewModel viewModel;
            private NStackPanel mainPanel;
            private NStackPanel rightColumnPanel;
            private NStackPanel mobileDataPanel;
            private NStackPanel mobileDataInnerPanel;
            private NStackPanel mobileAndNumberPanel;
            private NStackPanel mobileAppAndNumberValuePanel;
            private NLabel mobileAppLabel;
            private CTextBox mobileNumberTextBox;

            public SaltoContent(CardHolderViewModel viewModel)
            {
                this.viewModel = viewModel;
                // The header comes first, then the right column. The column is created before
                // InitializeMobileAppComponent runs.
                mainPanel = new NStackPanel { VerticalSpacing = 10 };
                mainPanel.Add(new ContentHeaderControl(SR.Salto));
                mainPanel.Add(rightColumnPanel = new NStackPanel());
                InitializeMobileAppComponent();
            }

            public override NWidget GetWidget()
            {
                return mainPanel;
            }
        }

        public partial class AdditionalInformationContent
        {
            private const int TextBoxMaxLength = 50;
            private readonly CardHolderViewModel viewModel;
            /// <summary>
            /// Up to 20 entries. The error label array gets 2 * 20 = 40 slots.
            /// </summary>
            private readonly int additionalInfoMax = 20;

            public AdditionalInformationContent(CardHolderViewModel viewModel)
            {
                this.viewModel = viewModel;
                ErrorMessageLabelArray = new CErrorMessageLabel[2 * additionalInfoMax];
                InitializeComponents();
            }

            public NStackPanel MainPanel { get; private set; }

            public ContentHeaderControl ContentHeader { get; private set; }

            public NStackPanel ContentPanel { get; private set; }

            public NStackPanel FirstColumn { get; private set; }

            public NStackPanel SecondColumn { get; private set; }

            public NStackPanel ContentTableLeft { get; private set; }

            public NStackPanel ContentTableRight { get; private set; }

            public List<CardholderAdditionalInformationContainerModel> CardInfoLabel { get; private set; }

            public List<CardholderAdditionalInformationContainerModel> CardInfoContent { get; private set; }

            public CErrorMessageLabel[] ErrorMessageLabelArray { get; }

            public override NWidget GetWidget()
            {
                return MainPanel;
            }

            private void InitializeFirstColumn()
            {
                FirstColumn.Add(ContentTableLeft = new NStackPanel { VerticalSpacing = 10 });
            }

            private void InitializeSecondColumn()
            {
                SecondColumn.Add(ContentTableRight = new NStackPanel { VerticalSpacing = 10 });
            }

            /// <summary>
            /// Reads the window's result right after opening it. Only on OK are its two text boxes
            /// copied into that entry's primary and secondary names; any other result leaves the
            /// names as they were.
            /// </summary>
            private void OpenPopupWindow(int index)
            {
                var window = AdditionalInformationWindow.OpenAdditionalInformationWindow(index, viewModel);
                if (window.NativeWindowViewModel.WindowResult == ENWindowResult.OK)
                {
                    viewModel.CardInfoLabelList[index].PrimaryName = window.AdditionalInformation1Textbox.Text;
                    viewModel.CardInfoLabelList[index].SecondaryName = window.AdditionalInformation2Textbox.Text;
                }
            }
        }
    }

    /// <summary>
    /// The card holder's access levels: the header's buttons, then the sites' access level rows.
    /// </summary>
    public class AccessLevelControl : ControlBase
    {
        private readonly CardHolderViewModel viewModel;
        private readonly NStackPanel mainPanel;

        public AccessLevelControl(CardHolderViewModel viewModel)
        {
            // AccessLevelItems is cleared first, so it holds only the rows built here, and those
            // are the rows SaveAsync checks.
            this.viewModel = viewModel;
            mainPanel = new NStackPanel { VerticalSpacing = 10 };
            mainPanel.Add(Header = CreateControl(() => new AccessLevelHeaderControl(viewModel)));
            viewModel.AccessLevelItems.Clear();
            foreach (var site in viewModel.Sites)
            {
                var item = CreateControl(() => new AccessLevelItemControl(viewModel, site, null, null, new Dictionary<int, bool>()));
                // Gives the row its site's access levels. RefreshAccessLevelLists then builds the
                // available list that the next line searches.
                item.AllAccessLevels = viewModel.SiteAccessLevels[site.Id];
                item.RefreshAccessLevelLists();
                // FindIndex returns -1 when the stored id is not among the available levels, and
                // that -1 goes to SelectedIndex.
                item.AccessLevelComboBox.SelectedIndex = item.AvailableAccessLevels.ToList().FindIndex(a => a.Id == viewModel.GetAccessLevelId(site.Id));
                // The handler is attached after the first selection, so setting it above writes
                // nothing back. With no selection, id 0 is stored for the site. site is fresh on
                // each pass, so each handler keeps its own site.
                item.AccessLevelComboBox.SelectedIndexChanged += arg => viewModel.SetAccessLevelId(site.Id, item.SelectedAccessLevel?.Id ?? 0);
                item.IsLoaded = true;
                viewModel.AccessLevelItems.Add(item);
                mainPanel.Add(item);
            }
        }

        public AccessLevelHeaderControl Header { get; }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }
    }

    /// <summary>
    /// The card holder's badge section: the badge printing control for the card holder.
    /// </summary>
    public class BadgeContent : ControlBase
    {
        private readonly NStackPanel mainPanel;

        public BadgeContent(CardHolderViewModel viewModel)
        {
            mainPanel = new NStackPanel { VerticalSpacing = 10 };
            mainPanel.Add(new ContentHeaderControl(SR.Badge));
            // Passes true only for a card holder whose model Id is 0.
            mainPanel.Add(PrintingControl = CreateControl(() => new BadgePrintingControl(viewModel.Model.Id == 0)));
        }

        public BadgePrintingControl PrintingControl { get; }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }
    }
}
