/*
 * Builds the lower half of the cardholder tab: a menu of section buttons that shows one content
 * control at a time in a content panel, plus the comment section, the tab header, a section
 * separator label and the fields of the options section. InitializeMenuPanel creates every button
 * and every content control up front, and shows access level first. MenuButtonClick keeps one
 * current button and content pair, and swaps the displayed content when a button is clicked. Each
 * content control gets the same CardHolderViewModel through its constructor. The Salto button and
 * content exist only when IsSaltoConfigured is true, and both methods check that flag before
 * touching them.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public partial class CardHolder : TabViewBase
    {
        #region BottomPanelControl

        public partial class BottomPanelControl : ControlBase
        {
            #region InitializeComponent
            
            // INITIALIZE LEFTPANEL
            private void InitializeMenuPanel()
            {
                // The factory only wraps the constructor, so every menu button is built the same
                // way from its localized title.
                Func<string, CSectionButton> buttonMenuFactory = (title) => { return new CSectionButton(title); };

                // Each assignment inside Add stores the button in its property and adds it in one
                // step. The order of the Add calls sets the menu order: access level, options,
                // badge, tenants, additional information, comments, then Salto.
                this.MenuPanel.Add(this.AccessLevelButton = buttonMenuFactory(SR.AccessLevel));
                // Marks the initial selection; this must match currentSelectedButton set below,
                // because the first click removes "Active" from that field's button.
                this.AccessLevelButton.AddUserClass("Active");
                this.MenuPanel.Add(this.OptionsButton = buttonMenuFactory(SR.Options));
                this.MenuPanel.Add(this.BadgeButton = buttonMenuFactory(SR.Badge));
                this.MenuPanel.Add(this.TenantsButton = buttonMenuFactory(SR.Tenants));
                this.MenuPanel.Add(this.AdditionalInformationButton = buttonMenuFactory(SR.AdditionalInformation));
                this.MenuPanel.Add(this.CommentsButton = buttonMenuFactory(SR.Comments));

                // When Salto is not configured, SaltoButton and SaltoContent are never assigned
                // here, so each later use of them sits behind this same flag.
                if (this.viewModel.IsSaltoConfigured)
                {
                    this.MenuPanel.Add(this.SaltoButton = buttonMenuFactory(SR.Salto));
                    SaltoButton.Click += MenuButtonClick;
                }

                // All menu buttons share one handler, which tells them apart by comparing the
                // clicked node against each button property.
                this.AccessLevelButton.Click += MenuButtonClick;
                this.OptionsButton.Click += MenuButtonClick;
                this.BadgeButton.Click += MenuButtonClick;
                this.TenantsButton.Click += MenuButtonClick;
                this.AdditionalInformationButton.Click += MenuButtonClick;
                this.CommentsButton.Click += MenuButtonClick;


                // init first content
                this.AccessLevel = this.CreateControl(() => new AccessLevelControl(this.viewModel));
                this.ContentPanel.Add(this.AccessLevel);
                currentSelectedContent = this.AccessLevel;
                currentSelectedButton = AccessLevelButton;

                // The other sections are built now but kept detached; a click re-adds this same
                // instance instead of making a new one.
                this.Options = this.CreateControl<OptionsContent>(() => new OptionsContent(this.viewModel));
                this.Badge = this.CreateControl<BadgeContent>(() => new BadgeContent(this.viewModel));
                this.Tenants = this.CreateControl<TenantsContent>(() => new TenantsContent(this.viewModel));
                this.AdditionalInformation = this.CreateControl<AdditionalInformationContent>(() => new AdditionalInformationContent(this.viewModel));
                this.Comment = this.CreateControl<CommentContent>(() => new CommentContent(this.viewModel));

                if (this.viewModel.IsSaltoConfigured)
                {
                    this.SaltoContent = this.CreateControl<SaltoContent>(() => new SaltoContent(this.viewModel));
                }
            }

            #endregion

            #region MenuButtonClick
            /// <summary>
            /// Detaches the previous pair and attaches the one matching the clicked button.
            /// Example: with access level shown, clicking Badge removes "Active" from
            /// AccessLevelButton, removes AccessLevel, sets the Badge pair, styles BadgeButton
            /// "Active" and adds Badge. If no branch matches, the previous pair stays current and
            /// is re-added.
            /// </summary>
            private void MenuButtonClick(NEventArgs arg)
            {
                // CurrentTargetNode is the node whose handler is running, so the cast relies on
                // this handler being attached only to the menu buttons.
                var button = (NButton)arg.CurrentTargetNode;
                // Both classes are cleared, though only "Active" is ever added in this code.
                this.currentSelectedButton.RemoveUserClass("selected");
                this.currentSelectedButton.RemoveUserClass("Active");
                // Requests a redraw so the removed style disappears at once.
                this.currentSelectedButton.InvalidateDisplay();

                // Must run before the fields are reassigned, or the old content would stay in the
                // panel next to the new one.
                ContentPanel.RemoveChild(currentSelectedContent);

                if (button == this.AccessLevelButton)
                {
                    this.currentSelectedButton = this.AccessLevelButton;
                    this.currentSelectedContent = this.AccessLevel;
                }
                else if (button == this.OptionsButton)
                {
                    this.currentSelectedButton = this.OptionsButton;
                    this.currentSelectedContent = this.Options;
                }
                else if (button == this.BadgeButton)
                {
                    this.currentSelectedButton = this.BadgeButton;
                    this.currentSelectedContent = this.Badge;
                }
                else if (button == this.TenantsButton)
                {
                    this.currentSelectedButton = this.TenantsButton;
                    this.currentSelectedContent = this.Tenants;
                }
                else if (button == this.AdditionalInformationButton)
                {
                    this.currentSelectedButton = this.AdditionalInformationButton;
                    this.currentSelectedContent = this.AdditionalInformation;
                }else if (button == this.CommentsButton)
                {
                    this.currentSelectedButton = this.CommentsButton;
                    this.currentSelectedContent = this.Comment;
                }

                // Salto is tested after the main chain and behind the configuration flag, matching
                // how the button was created.
                if (this.viewModel.IsSaltoConfigured && button == SaltoButton)
                {
                    this.currentSelectedButton = this.SaltoButton;
                    this.currentSelectedContent = this.SaltoContent;
                }

                // Clicking the button that is already selected removes and re-adds the same pair,
                // so the display does not change.
                this.currentSelectedButton.AddUserClass("Active");

                ContentPanel.Add(currentSelectedContent);
            }

            #endregion
        }
        /// <summary>
        /// Comment section: a header above a text box that edits the model's comment, enabled only
        /// when the LDAP mapping allows it.
        /// </summary>
        public class CommentContent : ControlBase
        {
            private CardHolderViewModel viewModel;

            public CommentContent(CardHolderViewModel viewModel)
            {
                this.viewModel = viewModel;
                // Must run before SetBindings, which binds to CommentTextBox and would otherwise
                // target a null box.
                this.InitializeComponents();
                SetBindings();
            }

            private void SetBindings()
            {
                // Cuts any stored comment to 10000 characters before binding, the same limit as
                // the text box MaxLength below; the two numbers must stay equal or loaded text
                // could exceed what the box accepts.
                this.viewModel.Model.Comment = BindingOperations.Truncate(this.viewModel.Model.Comment, 10000);
                // Two-way, so typing in the box writes back into Model.Comment and model changes
                // refresh the box.
                Binding(this.viewModel, m => m.Model.Comment)
                    .On(CommentTextBox, c => c.Text)
                    .TwoWay();

                // One-way: the box's Enabled state follows IsCommentEnabled of the LdapMapping
                // object held at construction time, and the user cannot change it.
                Binding(this.viewModel.Model.LdapMapping, vm => vm.IsCommentEnabled)
                    .On(CommentTextBox, w => w.Enabled)
                    .OneWay();
            }

            public NStackPanel MainPanel { get; set; }

            public ContentHeaderControl ContentHeader { get; set; }
           
            public CCommentTextBox CommentTextBox { get; set; }

            public override NWidget GetWidget()
            {
                return MainPanel;
            }
            public void InitializeComponents()
            {
                ///////////////
                // Comment   //
                ///////////////
                this.MainPanel = new NStackPanel()
                {
                    Direction = Nevron.Nov.Layout.ENHVDirection.TopToBottom,
                    HorizontalPlacement = ENHorizontalPlacement.Fit,
                    VerticalPlacement = ENVerticalPlacement.Fit,
                    FillMode = ENStackFillMode.Last,
                    FitMode = ENStackFitMode.Last
                };

                // With FillMode and FitMode set to Last on the stack, the text box added after
                // this header takes the remaining height.
                this.MainPanel.Add(this.ContentHeader = new ContentHeaderControl(SR.AddComment));

                this.MainPanel.Add(CommentTextBox = new CCommentTextBox()
                {
                    UserClass = "HardwareSetupComment",
                    MaxLength = 10000
                });

                //End Layout
            }
        }

        #endregion

        #region HeaderControl

        /// <summary>
        /// Tab header: an enable/disable switch and "Valid" label on the left, the cardholder name
        /// in the centre, and save/cancel or close on the right.
        /// </summary>
        public class HeaderControl : ControlBase
        {
            public HeaderControl()
            {
                this.InitializeComponents();
            }

            public Nevron.Nov.UI.NStackPanel LeftPanel { get; set; }

            public CH2Label ValidLabel { get; set; }
            public CSwitchButton StatusSwitchControl { get; set; }

            public Nevron.Nov.UI.NStackPanel RightPanel { get; set; }
            public COkCancel OkCancel { get; set; }
            private Nevron.Nov.UI.NDockPanel mainPanel;

            public Nevron.Nov.UI.NStackPanel MiddlePanel { get; set; }

            public CH2Label CardHolderName { get; set; }

            public CSecondaryButton CloseButton { get; set; }



            private void InitializeComponents()
            {
                ////////////////  
                // MAIN PANEL //
                ////////////////
                this.mainPanel =  new NDockPanel()
                {
                    UserClass = "HeaderContainer"
                };
                // The formula ties the dock panel's preferred width to its parent's width, so the
                // header spans the whole tab.
                this.mainPanel.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");
                ///////////////
                // LeftPanel //
                ///////////////
                this.LeftPanel = new NStackPanel()
                {
                    Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight,
                    HorizontalSpacing = 11.Px2Dip(),
                    Margins = new NMargins(10, 0, 0, 0),
                    HorizontalPlacement = ENHorizontalPlacement.Left,
                    VerticalPlacement = ENVerticalPlacement.Center
                };

                /////////////////
                // MiddlePanel //
                /////////////////
                this.MiddlePanel = new NStackPanel()
                {
                    Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight,
                    HorizontalPlacement = ENHorizontalPlacement.Center,
                    VerticalPlacement = ENVerticalPlacement.Center
                };

                this.ValidLabel = new CH2Label(SR.Valid)
                {
                    UserClass = "CardholderValidLabel"
                };
                // Created without text; nothing in this class sets the name.
                this.CardHolderName = new CH2Label();
                this.StatusSwitchControl = new CSwitchButton(SR.Enable, SR.Disable);

                /////////////////
                // RightPanel //
                /////////////////
                this.RightPanel = new NStackPanel()
                {
                    Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight,
                    HorizontalSpacing = 11.Px2Dip(),
                    HorizontalPlacement = ENHorizontalPlacement.Right,
                    VerticalPlacement = ENVerticalPlacement.Center,
                    FillMode = ENStackFillMode.None,
                    FitMode = ENStackFitMode.None
                };

                // The operator's Modify card right chooses the right-hand action: operators with
                // it see Save and Cancel, others see only Close. The two visibility tests are
                // opposite, so exactly one is shown. Rights are read only once, at construction.
                this.OkCancel = new COkCancel(SR.Save) { Visibility = ApplicationContext.Current.SmartService.Operator.CardRight.HasFlag(AccessExtendedRights.Modify) ? ENVisibility.Visible : ENVisibility.Collapsed }; // Save && Cancel changes
                this.CloseButton = new CSecondaryButton(SR.Close) {
                    Visibility = ApplicationContext.Current.SmartService.Operator.CardRight.HasFlag(AccessExtendedRights.Modify) ?  ENVisibility.Collapsed:ENVisibility.Visible
                }; // Close without changes

               

                this.LeftPanel.Add(StatusSwitchControl);
                this.LeftPanel.Add(ValidLabel);

                this.MiddlePanel.Add(this.CardHolderName);

                this.RightPanel.Add(this.OkCancel);
                this.RightPanel.Add(this.CloseButton);

                // The centre panel is added last so it fills the space left between the left and
                // right docked panels.
                mainPanel.Add(this.LeftPanel, Nevron.Nov.Layout.ENDockArea.Left);
                mainPanel.Add(this.RightPanel, Nevron.Nov.Layout.ENDockArea.Right);
                mainPanel.Add(this.MiddlePanel, Nevron.Nov.Layout.ENDockArea.Center);
            }

            public override NWidget GetWidget()
            {
                return this.mainPanel;
            }
        }
        #endregion

        #region CardHolderSectionHeader

        /// <summary>
        /// Separator header for a group of options: its widget is just a level-four label with the
        /// "Separator" user class.
        /// </summary>
        public class CardHolderSectionHeader : ControlBase
        {
            public CardHolderSectionHeader(string title)
            {
                this.TitleLabel = new CH4Label(title) { UserClass = "Separator" };
            }

            public NLabel TitleLabel { get; set; }

            public override NWidget GetWidget()
            {
                return this.TitleLabel;
            }
        }
        #endregion

        #region OptionsContent

        public partial class OptionsContent : ControlBase
        {
            private CardHolderViewModel viewModel;



            /// <summary>
            /// Spacing of 6 pixels, converted to device-independent units.
            /// </summary>
            private double defaultSpacing = 6.Px2Dip();

            public OptionsContent(CardHolderViewModel viewModel)
            {
                this.viewModel = viewModel;
                // Components must exist before the bindings and before the PIN hint below, which
                // uses PinTextBox.
                this.InitializeComponents();
                this.InitializeBindings();

                // The hint shows one zero per required PIN digit, e.g. PinLength 4 gives "0000". A
                // PinLength of 0 gives an empty hint, and a negative value makes the string
                // constructor throw ArgumentOutOfRangeException.
                string hintPin = new string('0', this.viewModel.PinLength);
                this.PinTextBox.Hint = hintPin;
            }

            private NStackPanel mainPanel;

            /// <summary>
            /// The validate and usage stacks are public fields, so code outside this class can
            /// reach them.
            /// </summary>
            public NStackPanel validatePanel;

            public NStackPanel usagePanel;

            #region Validate
            
            public ContentHeaderControl ContentHeader { get; set; }

            private NStackPanel innerValidatePanel;

            private NStackPanel innerUsagePanel;

            private NStackPanel validateUsagePanel;

            private CardHolderSectionHeader validationHeader;

            private NLabel startDateLabel;
            private NPairBox startDateBox;
            private NPairBox endDateBox;

            private NPairBox validationEndDatePairBox;

            public NLabel EndDateLabel { get; set; }

            public CDateTimeBox StartDateCalendarPicker { get; set; }
            public CDateTimeBox EndDateCalendarPicker { get; set; }

            public CErrorMessageLabel ValidationEndDateErrorMessageLabel { get; set; }

            public NCheckBox DeleteWhenExpiredCheckBox { get; set; }

            public NCheckBox ExtendedDelayCheckBox { get; set; }

            public NCheckBox DisablePassbackCheckBox { get; set; }

            public NCheckBox MultiSwipeCheckBox { get; set; }

            public Nevron.Nov.UI.NCheckBox PrivilegeOperationCheckBox { get; set; }

            public NLabel SupervisorLabel { get; set; }
            public CNumericUpDown SupervisorLevelUpDown { get; set; }

            #endregion

            #region Anti-Passback


            public NCheckBox WaitForKeyboardCheckBox { get; set; }
            #endregion

            #region PIN
            /// <summary>
            /// The PIN and privileges stacks are also public fields, while their inner stacks and
            /// the combined pinPrivilegesPanel stay private.
            /// </summary>
            public NStackPanel pinPanel;

            private NStackPanel innerPinPanel;

            public NStackPanel privilegesPanel;

            private NStackPanel innerPrivilegesPanel;

            private NStackPanel pinPrivilegesPanel;
           
            private CardHolderSectionHeader pinHeader;
            
            private NLabel pinLabel;
            private NPairBox pinBox;

            public CTextBox PinTextBox { get; set; }

            #endregion

            #region Usage Restrictions

            /// <summary>
            /// Checkbox for the usage-restriction group; the maximum count, count-reached and
            /// reset-to-zero controls sit below it.
            /// </summary>
            public NCheckBox EnableUsageRestrictionCheckBox { get; set; }

            private NLabel maximumUsageLabel;
            private NPairBox maximumUsageBox;
            public NLabel CountReachLabel { get; set; }
            public CNumericUpDown MaximumCardUsageUpDown { get; set; }
            public NCheckBox ResetToZeroCheckBox { get; set; }

            public NStackPanel cardUsageLine { get; set; }

            private NLabel countLabel;
            private NPairBox countReachBox;

            private CardHolderSectionHeader usageHeader;

            #endregion

            #region Privileges
            private NPairBox supervisorBox;

            private NStackPanel privilegeLeftStack;

            /// <summary>
            /// Only the right-hand privileges stack is public; the left one and the privileges
            /// header are private.
            /// </summary>
            public NStackPanel privilegeRightStack;

            private CardHolderSectionHeader privilegesHeader;


            #endregion
        }

        #endregion

    }
}
