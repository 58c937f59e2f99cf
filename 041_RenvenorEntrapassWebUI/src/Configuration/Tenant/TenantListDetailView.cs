/*
 * Builds the tab view that adds, edits or duplicates a tenant list. The constructor uses the
 * optional group id and the isCreating flag to choose the view name, the title and the access
 * right needed to save, then builds the widgets and wires the OK and Cancel commands. Data is
 * loaded later, in Created, which fills the view model, clears the names for a duplicate and fills
 * the Wiegand combo box. Only after that does it bind view model properties to widgets and start
 * change tracking. Saving goes through the view model, with TenantListValidator attached to the OK
 * command, and a successful save closes the view and returns the group id.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Managers;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Operation.Tenant;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using MaxLengthType = Renvenor.Entrapass.Web.UI.Controls.NamingControl.MaxLengthType;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public class TenantListDetailView : TabViewBase
    {
        /// <summary>
        /// True for add and duplicate. It is passed to SaveAsync and used in Created to blank the
        /// names copied from the source group.
        /// </summary>
        private readonly bool isCreating;
        /// <summary>
        /// Null for an add view; otherwise the group to load, either to edit it or as the source of
        /// a duplicate.
        /// </summary>
        private readonly int? tenantGroupId;
        private TenantListDetailViewModel viewModel;

        private NStackPanel mainPanel;
        private NDockPanel headerPanel;
        private NStackPanel topBarPanel;
        private NStackPanel contentStack;
        private NamingControl nameControl;
        private NStackPanel namingPanel;

        private NPairBox idLengthPairBox;
        private NPairBox pinLengthPairBox;
        private NPairBox wiegandFormatPairBox;

        private CNumericUpDown idNumeric;
        private CNumericUpDown pinNNumeric;
        private CComboBox wiegandComboBox;

        private NLabel idLengthLabel;
        private NLabel pinLengthLabel;
        private NLabel wiegandFormatLabel;

        private COkCancel okCancel;

        /// <summary>
        /// Opens the add view: no id and creating, which gives the Add view name, the AddTenantList
        /// title and the CREATE right.
        /// </summary>
        public TenantListDetailView() : this(null, true)
        {
        }

        public TenantListDetailView(int? tenantGroupId, bool isCreating) : base(CreateViewName(tenantGroupId.HasValue, isCreating))
        {
            this.isCreating = isCreating;
            this.tenantGroupId = tenantGroupId;

            // Without an id the flag is never consulted, so (null, false) also becomes an add view
            // with the CREATE right.
            if (tenantGroupId.HasValue)
            {
                Title = isCreating ? SR.DuplicateTenantList : SR.EditTenantList;
                // Duplicating writes a new record, so it asks for CREATE. Editing changes the
                // existing one, so it asks for UPDATE.
                Initialize(isCreating ? AccessExtendedRights.CREATE : AccessExtendedRights.UPDATE);
            }
            else
            {
                Title = SR.AddTenantList;
                Initialize(AccessExtendedRights.CREATE);
            }
        }

        /// <summary>
        /// Mirrors the constructor's title choice. (true, true) gives Duplicate, (true, false)
        /// gives Edit, and (false, either) gives Add.
        /// </summary>
        private static string CreateViewName(bool hasId, bool isCreating)
        {
            if (hasId)
            {
                if (isCreating)
                {
                    return ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.TenantList, ViewOperation.Duplicate);
                }

                return ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.TenantList, ViewOperation.Edit);
            }

            return ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.TenantList, ViewOperation.Add);
        }

        /// <summary>
        /// The view model must exist before InitializeCommands, which passes it to Command. The
        /// widgets must exist before the commands attach to okCancel's buttons.
        /// </summary>
        private void Initialize(AccessExtendedRights rightsToSave)
        {
            viewModel = new TenantListDetailViewModel{ RightsNeededToSave = rightsToSave };

            InitializeComponents();
            InitializeCommands();

            this.Help = GetHelpFilePath.TenantListDetailView;
            this.SetActionButtons(this.okCancel);
        }

        /// <summary>
        /// This is async void because it overrides a framework callback. Cancellation is swallowed
        /// so that closing the tab while loading does not surface an error. Any other exception
        /// closes the view and is shown, and IsBusy is always reset.
        /// </summary>
        public override async void Created()
        {
            IsBusy = true;

            try
            {
                base.Created();
                // For an add view tenantGroupId is null.
                await viewModel.InitializeAsync(tenantGroupId, CancellationToken);

                // A duplicate starts from the loaded group but needs a new name. Both names are
                // cleared, so the empty PrimaryName fails TenantListValidator until the user types
                // one.
                if (isCreating)
                {
                    viewModel.PrimaryName = string.Empty;
                    viewModel.SecondaryName = string.Empty;
                }

                // The combo items and their initial selection are in place before
                // InitializeBindings sets up the two-way SelectedItem binding.
                await InitializeComboBoxes();
                InitializeBindings();

                // Called only after the load, the name clearing and the combo fill above have all
                // run.
                this.StartTrackingChanges(viewModel.TenantGroupModel);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // On a load failure the tab is closed as cancelled first, and then the error
                // dialog is shown.
                Navigation.PopView(ENWindowResult.Cancel, null);
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void InitializeCommands()
        {
            // OK runs Save through a command with TenantListValidator attached by Validate. A
            // cancellation thrown while saving is swallowed, so closing the tab mid-save shows no
            // error.
            Command(viewModel,
                    vm => async () =>
                              {
                                  try
                                  {
                                      await Save();
                                  }
                                  catch (OperationCanceledException)
                                  {
                                  }
                              })
                .ClickOn(okCancel.OkButton, true)
                .Validate(new TenantListValidator(), null, false);

            // Cancel closes the tab with ENWindowResult.Cancel and no result value.
            Command(viewModel,
                    vm => () => { Navigation.PopView(ENWindowResult.Cancel, null); })
                .ClickOn(okCancel.CancelButton, false);
        }

        private void InitializeBindings()
        {

            // The OK button's enabled state follows SaveEnabled one way, so the button never
            // writes back.
            Binding<TenantListDetailViewModel, bool>(viewModel, vm => vm.SaveEnabled)
                .On<TenantListDetailViewModel, NButton, bool>(okCancel.OkButton, w => w.Enabled)
                .OneWay();

            Binding<TenantListDetailViewModel, NComboBoxItem>(viewModel, vm => vm.WiegandSelectedItem)
                .On<TenantListDetailViewModel, CComboBox, NComboBoxItem>(wiegandComboBox, t => t.SelectedItem)
                .TwoWay();

            // The view model holds int and the numeric controls hold double, so these bindings
            // cross between the two types. The Minimum and Maximum set in InitializeComponents
            // bound what the user can enter.
            Binding<TenantListDetailViewModel, int>(viewModel, vm => vm.IDLength)
                .On<TenantListDetailViewModel, CNumericUpDown, double>(idNumeric, t => t.Value)
                .TwoWay();

            Binding<TenantListDetailViewModel, int>(viewModel, vm => vm.PINLength)
                .On<TenantListDetailViewModel, CNumericUpDown, double>(pinNNumeric, t => t.Value)
                .TwoWay();


            // Only the primary name gets an error label and an error association, matching the
            // single rule in TenantListValidator. The secondary name is bound without either.
            Binding<TenantListDetailViewModel, string>(viewModel, vm => vm.PrimaryName)
                .On<TenantListDetailViewModel, CTextBox, string>(nameControl.PrimaryLanguage, t => t.Text)
                .TwoWay()
                .ErrorMessage(nameControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(nameControl.PrimaryLanguageLabel);

            Binding<TenantListDetailViewModel, string>(viewModel, vm => vm.SecondaryName)
                .On<TenantListDetailViewModel, CTextBox, string>(nameControl.SecondaryLanguage, o => o.Text)
                .TwoWay();


        }

        /// <summary>
        /// Adds one item per format, with the description as text and the value in Tag. An item
        /// whose value equals the loaded model's WiegandDisplayFormat is selected on both the
        /// widget and the view model. If none matches, nothing is selected, and if several match,
        /// the last one wins.
        /// </summary>
        private async Task InitializeComboBoxes()
        {
            await viewModel.LoadWiegandFormat(CancellationToken);

            foreach (var wiegam in viewModel.WiegandDisplayFormatList)
            {
                var item = new NComboBoxItem(wiegam.Description) { Tag = wiegam.Value };
                wiegandComboBox.Items.Add(item);
                if (wiegam.Value == viewModel.TenantGroupModel.WiegandDisplayFormat)
                {
                    wiegandComboBox.SelectedItem = item;
                    viewModel.WiegandSelectedItem = item;
                }
            }
        }

        private async Task Save()
        {
            // When SaveAsync returns false, the view stays open and change tracking is left as it
            // was.
            var saved = await viewModel.SaveAsync(isCreating, CancellationToken);
            if (saved)
            {
                // Tracking is cleared before the pop, and the OK result carries the group's Id
                // back to the caller.
                ClearTrackingChanges();
                Navigation.PopView(ENWindowResult.OK, viewModel.TenantGroupModel.Id);
            }
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }
        public override NWidget GetTopWidget()
        {
            return headerPanel;
        }

        /// <summary>
        /// headerPanel holds only the OK/Cancel bar. mainPanel stacks the dark naming bar above a
        /// section with three label-and-control pairs: ID length, PIN length and Wiegand format.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel { UserClass = "TenantListDetail" };

            headerPanel = new NDockPanel { HorizontalSpacing = 10, UserClass = "HolidayActionBar" };
            okCancel = new COkCancel(SR.Save);
            headerPanel.Add(okCancel, ENDockArea.Top);
            nameControl =
                CreateControl(() => new NamingControl(ENHVDirection.TopToBottom, null, true, MaxLengthType.Auto)
                {
                    ShowTitle = false,
                    ComponentType = ComponentType.TenantGroup
                });
            namingPanel = new NStackPanel
            {
                Padding = new NMargins(15),
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            namingPanel.Add(nameControl);

            topBarPanel = new NStackPanel { UserClass = "Dark", HorizontalPlacement = ENHorizontalPlacement.Fill};
            topBarPanel.Add(namingPanel);

            contentStack = new NStackPanel { UserClass = "TenantListDetailSection" };

            idLengthLabel = new NLabel(SR.IDLength);
            // Limits ID length to 1 through 5, and the PIN control below limits PIN length to 4
            // through 6. TenantListValidator checks neither range.
            idNumeric = new CNumericUpDown
            {
                UserClass = "TenantListDetailNumericUpDown",
                Minimum = 1,
                Maximum = 5,
            };


            idLengthPairBox = new NPairBox(idLengthLabel, idNumeric)
            {
                UserClass = "TenantListDetailPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BelowBox2,
            };

            pinLengthLabel = new NLabel(SR.PinLength);
            pinNNumeric = new CNumericUpDown
            {
                UserClass = "TenantListDetailNumericUpDown",
                Minimum = 4,
                Maximum = 6,
            };

            pinLengthPairBox = new NPairBox(pinLengthLabel, pinNNumeric)
            {
                UserClass = "TenantListDetailPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BelowBox2,
            };

            wiegandFormatLabel = new NLabel(SR.WiegandDisplayFormat);
            wiegandComboBox = new CComboBox
            {
                UserClass = "TenantListDetailComboBox"
            };

            wiegandFormatPairBox = new NPairBox(wiegandFormatLabel, wiegandComboBox)
            {
                UserClass = "TenantListDetailPairBox",
                BoxesRelation = ENPairBoxRelation.Box1BelowBox2,
            };

            contentStack.Add(idLengthPairBox);
            contentStack.Add(pinLengthPairBox);
            contentStack.Add(wiegandFormatPairBox);


            mainPanel.Add(topBarPanel);
            mainPanel.Add(contentStack);
        }
    }
}
