/*
 * Builds the installation hardware tab as a four-level drill-down: sites and gateways, then
 * connections, then controllers, then doors, relays and inputs. Each level is a
 * HierarchySessionConfig registered on one HierarchyControl. The ItemRef of each level matches
 * what the next level's loader expects: a site passes its whole model, while connections and
 * controllers pass their int Id. Selection handlers turn the Add, Edit, Delete and Clone buttons
 * on or off from the operator's rights, the site assignation property and the selected site or
 * gateway, which the view model holds. Add, edit, clone and delete handlers save the clicked
 * session and its args, open an editor or confirm a delete, and hand that saved pair to
 * RefreshAll, either directly or later in Resume.
 */
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls.Hierarchy;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Views;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup
{
    /// <summary>
    /// Tab view whose center content is mainPanel, which holds a single HierarchyControl. All data
    /// loading, deletes and operator rights go through viewModel.
    /// </summary>
    public class HardwareSetupView : TabViewBase
    {
        /// <summary>
        /// Session and args saved by the last add, edit, clone or delete handler. RefreshAll
        /// receives them after a delete or clone, or later in Resume when an editor returns, so
        /// each handler must set both before it navigates.
        /// </summary>
        private HierarchyControlArgs hierarchyControlArgs;
        private HierarchyControlSession hierarchyControlSession;
        private HierarchyControl hierarchyControl;
        private NStackPanel mainPanel;
        /// <summary>
        /// The four levels are kept as fields so that selection handlers can change their enable
        /// flags after the sessions have been registered.
        /// </summary>
        private HierarchySessionConfig connectionSession;
        private HierarchySessionConfig deviceSession;
        private HierarchySessionConfig siteSession;
        private HierarchySessionConfig controllerSession;
        private HardwareSetupViewModel viewModel = new HardwareSetupViewModel();
        /// <summary>
        /// Starts true and is set to false only in the delete handler. Nothing in this class sets
        /// it back, so after any delete, later refreshes from Resume and clone also pass false.
        /// </summary>
        private bool clearSearchBox = true;

        /// <summary>
        /// Order matters here. InitializeComponents creates hierarchyControl,
        /// CreateHierarchySession then calls AddSession on it, and Refresh runs only once all four
        /// levels are registered.
        /// </summary>
        public HardwareSetupView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Installation,
            ViewSubSection.HardwareSetup))
        {
            InitializeComponents();
            CreateHierarchySession();
            hierarchyControl.Refresh();
            IsScrollable = false;
            Help = GetHelpFilePath.HardwareSetupView;
        }

        /// <summary>
        /// Builds the same hierarchy as the parameterless constructor, but does not set Help.
        /// </summary>
        public HardwareSetupView(SmartService.Client.Business.Models.Enrollments.EnrollmentControllerModel model)
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup))
        {
            InitializeComponents();
            CreateHierarchySession();
            hierarchyControl.Refresh();
            IsScrollable = false;
        }

        /// <summary>
        /// Returns the panel built in InitializeComponents, so the constructor must have run
        /// InitializeComponents first.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Registers the four levels in nesting order. The edit handler walks
        /// ParentHierarchySession links on the assumption that this order holds: device, then
        /// controller, then connection, then site.
        /// </summary>
        private void CreateHierarchySession()
        {
            // The top level has no parent, so it uses the parameterless ServiceCall and asks for
            // the BasicControllers extra field.
            siteSession = new HierarchySessionConfig()
            {
                ServiceCall = async () =>
                {
                    return await viewModel.GetSiteGateWayListAsync(
                        SmartService.Client.Business.Models.Sites.SiteExtraFieldType.BasicControllers,
                        CancellationToken);
                },

                Title = SR.SitesGateways,

                ItemRef = (s) => s,

                ItemDescription = (s) =>
                {
                    SiteGatewayFieldModel item = (SiteGatewayFieldModel)s;
                    return item.Description;
                },

                ItemImage = s =>
                {
                    SiteGatewayFieldModel item = (SiteGatewayFieldModel)s;
                    switch (item.Type)
                    {
                        case SiteOrGateway.Gateway: return new NImageBox()
                        {
                            Image = CResources.Image_Devices_gateway_normal_png
                        };
                        case SiteOrGateway.Site: return new NImageBox()
                        {
                            Image = CResources.Image_Devices_site_normal_png
                        };
                        default: return new NImageBox();
                    }
                },

                ItemType = (s) => typeof(SiteGatewayFieldModel),

                HasAddButton = true,

                HasDeleteButton = false,

                HasEditButton = true
            };
            siteSession.AddClick += SiteSession_AddClicked;
            siteSession.EditClick += SiteSession_EditClicked;
            siteSession.DeleteClick += SiteSession_DeleteClicked;
            siteSession.DoubleClick += SiteSession_EditClicked;
            siteSession.SelectionChanged += SiteSession_SelectionChanged;
            // Adding a site needs both conditions: the assignation property must not be Manager,
            // and the operator must hold the Add right. For example, a Manager operator with the
            // Add right still gets false.
            siteSession.AddEnabled = viewModel.SiteAssignationProperty != SmartService.Client.Business.Models.SiteAssignationProperties.Manager &&
                                     viewModel.Operator.SiteRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            // This is only the initial value. SiteSession_SelectionChanged later forces Edit off
            // whenever a gateway is selected.
            siteSession.EditEnabled = viewModel.Operator.SiteRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
            siteSession.DeleteEnabled = viewModel.Operator.SiteRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Remove);

            hierarchyControl.AddSession(siteSession);

            // Loads the connections for the selected site or gateway, passing the parent's ItemRef
            // as param, with AllConnections as the extra field type.
            connectionSession = new HierarchySessionConfig()
            {
                ServiceCallWithParam = async (param) =>
                {
                    return await viewModel.GetConnectionListAsync(param,
                    SmartService.Client.Business.Models.Connections.ConnectionExtraFieldType.AllConnections,
                    CancellationToken);
                },

                Title = SR.Connections,

                ItemRef = (s) => ((ConnectionFieldModel)s).Id,

                ItemDescription = (s) =>
                {
                    ConnectionFieldModel item = (ConnectionFieldModel)s;
                    return item.Description;
                },

                ItemImage = s =>
                {
                    return new NImageBox()
                    {
                        Image = CResources.Image_Devices_connection_normal_small_png
                    };
                },

                ItemType = (s) => typeof(ConnectionFieldModel),

                HasAddButton = true,

                HasDeleteButton = true,

                HasEditButton = true,

                HasCloneButton = true,

                NoItemText = SR.NoConnectionInSystem
            };
            // Edit, double-click and delete reuse the SiteSession_ handlers, which dispatch on the
            // runtime type of the selected item rather than on the session.
            connectionSession.AddClick += ConnectionSession_AddClick;
            connectionSession.EditClick += SiteSession_EditClicked;
            connectionSession.DoubleClick += SiteSession_EditClicked;
            connectionSession.DeleteClick += SiteSession_DeleteClicked;
            connectionSession.CloneClick += ConnectionSession_CloneClicked;
            connectionSession.SelectionChanged += ConnectionSession_SelectionChanged;

            // CloneEnabled is not set here. It is first assigned when SiteSession_SelectionChanged
            // or ConnectionSession_SelectionChanged runs.
            connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            connectionSession.EditEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
            connectionSession.DeleteEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Remove);

            hierarchyControl.AddSession(connectionSession);
            
            // The level's param is the parent connection's ItemRef, cast to int for
            // GetControllerListOwnerAsync.
            controllerSession = new HierarchySessionConfig()
            {
                ServiceCallWithParam = async (param) =>
                {
                    return await viewModel.GetControllerListOwnerAsync((int)param, CancellationToken);
                },

                Title = SR.Controllers,

                ItemRef = (s) => ((ControllerFieldModel)s).Id,

                ItemDescription = (s) =>
                {
                    ControllerFieldModel item = (ControllerFieldModel)s;
                    return item.Description;
                },

                ItemImage = s =>
                {
                    return new NImageBox()
                    {
                        Image = CResources.Image_Devices_controller_normal_png
                    };
                },
                ItemType = (s) => typeof(ControllerFieldModel),

                HasAddButton = true,

                HasDeleteButton = true,

                HasEditButton = true,

                NoItemText = SR.NoControllerInSystem
            };
            // Edit and delete reuse the shared handlers. Add has its own handler because it needs
            // the parent connection's type.
            controllerSession.AddClick += ControllerSession_AddClick;
            controllerSession.EditClick += SiteSession_EditClicked;
            controllerSession.DeleteClick += SiteSession_DeleteClicked;
            controllerSession.DoubleClick += SiteSession_EditClicked;
            controllerSession.SelectionChanged += ControllerSession_SelectionChanged;

            controllerSession.AddEnabled = viewModel.Operator.DeviceControllerRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            controllerSession.EditEnabled = viewModel.Operator.DeviceControllerRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
            controllerSession.DeleteEnabled = viewModel.Operator.DeviceControllerRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Remove);

            hierarchyControl.AddSession(controllerSession);

            // One list holds three model types, so every per-item callback below tests the runtime
            // type. The param is the controller Id.
            deviceSession = new HierarchySessionConfig()
            {
                ServiceCallWithParam = async (param) =>
                {
                    return await viewModel.GetDeviceAsync((int)param, CancellationToken);
                },

                Title = SR.DoorsRelaysInputs,

                ItemRef = (s) =>
                {
                    // Returns the Id for the three known types and the localized Unknown string
                    // otherwise, so ItemRef can be either an int or a string. The edit handler
                    // casts it to int only inside the relay and input branches.
                    if (s is DoorFieldModel) return ((DoorFieldModel)s).Id;
                    else if (s is InputFieldModel) return ((InputFieldModel)s).Id;
                    else if (s is RelayFieldModel) return ((RelayFieldModel)s).Id;
                    else return SR.Unknown;
                },

                ItemDescription = (s) =>
                {
                    // Same type dispatch as ItemRef. Any other type shows the Unknown text.
                    return s is DoorFieldModel ? ((DoorFieldModel)s).Description :
                           s is InputFieldModel ? ((InputFieldModel)s).Description :
                           s is RelayFieldModel ? ((RelayFieldModel)s).Description : SR.Unknown;
                },

                ItemImage = s =>
                {
                    // For doors, the elevator icon needs both ElevatorCab true and a KtType other
                    // than KT1. A cab door on KT1 falls through to the ExternalDoor test, and
                    // ExternalDoor true selects the wifi door icon.
                    if (s is DoorFieldModel)
                    {
                        var door = s as DoorFieldModel;
                        if (door?.ElevatorCab == true && door?.KtType != SmartService.Client.Business.Models.KTTypes.KT1)
                            return new NImageBox()
                            {
                                Image = CResources.Image_Devices_elevator_close_normal_png
                            };
                        else if (door?.ExternalDoor == true)
                            return new NImageBox()
                            {
                                Image = CResources.Image_Devices_door_entry_close_wifi_normal_small_lowquality_png
                            };
                        else
                            return new NImageBox()
                            {
                                Image = CResources.Image_Devices_door_entry_close_normal_png
                            };
                    }
                    else if (s is InputFieldModel)
                    {
                        // Inputs use only ExternalDoor to choose between the wifi icon and the
                        // plain input icon.
                        var input = s as InputFieldModel;
                        if (input?.ExternalDoor == true)
                            return new NImageBox()
                            {
                                Image = CResources.Image_Devices_input_wifi_normal_small_lowquality_png
                            };
                        else
                            return new NImageBox()
                            {
                                Image = CResources.Image_Devices_input_normal_png
                            };
                    }
                    else if (s is RelayFieldModel)
                    {
                        return new NImageBox()
                        {
                            Image = CResources.Image_Devices_relay_normal_png
                        };
                    }

                    // Any type that is not a door, input or relay gets an empty image box.
                    return new NImageBox();
                },

                ItemType = (s) => s is DoorFieldModel ? typeof(DoorFieldModel) :
                                  s is RelayFieldModel ? typeof(RelayFieldModel) :
                                  typeof(InputFieldModel),

                Filters = new HierarchyFilter[]
                {
                    new HierarchyFilter()
                    {
                        Name = SR.Doors,
                        Type = typeof(DoorFieldModel)
                    },

                    new HierarchyFilter()
                    {
                        Name = SR.Relays,
                        Type = typeof(RelayFieldModel),
                        Checked = false
                    },

                    new HierarchyFilter()
                    {
                        Name = SR.Inputs,
                        Type = typeof(InputFieldModel),
                        Checked = false
                    }
                },

                HasAddButton = false,

                HasDeleteButton = true,

                HasEditButton = true,

                NoItemText = SR.NoDeviceInSystem
            };
            // Edit and double-click both open the type-specific editor through
            // SiteSession_EditClicked.
            deviceSession.EditClick += SiteSession_EditClicked;
            deviceSession.DoubleClick += SiteSession_EditClicked;
            deviceSession.DeleteClick += SiteSession_DeleteClicked;

            hierarchyControl.AddSession(deviceSession);
        }

        /// <summary>
        /// Stores the selection in viewModel.SelectedSiteGateway, which
        /// ConnectionSession_SelectionChanged, ControllerSession_AddClick and the controller wizard
        /// read later. Gateways are never editable from this level, and sites follow the Edit
        /// right.
        /// </summary>
        async void SiteSession_SelectionChanged(object sender, HierarchyControlArgs e)
        {
            viewModel.SelectedSiteGateway = (SiteGatewayFieldModel)e.SelectedItem.Item;

            if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway)
            {
                siteSession.EditEnabled = false;
            }
            else
            {
                siteSession.EditEnabled = viewModel.Operator.SiteRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
            }

            // A global gateway turns off every connection button and returns. The other branches
            // change only AddEnabled, so connection Edit, Delete and Clone keep their earlier
            // values until a connection is selected.
            if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway && viewModel.SelectedSiteGateway.IsGlobalGateway)
            {
                connectionSession.AddEnabled = false;
                connectionSession.EditEnabled = false;
                connectionSession.CloneEnabled = false;
                connectionSession.DeleteEnabled = false;
                return;
            }
            else if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway && viewModel.SiteAssignationProperty == SmartService.Client.Business.Models.SiteAssignationProperties.Standard)
            {
                connectionSession.AddEnabled = false;
            }
            else if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway && viewModel.SiteAssignationProperty == SmartService.Client.Business.Models.SiteAssignationProperties.Manager)
            {
                connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            }
            else
            {
                // A site allows connection add only when the property is not Manager and the
                // operator holds the Add right. For example, a Standard operator with Add gets
                // true, and a Manager operator gets false.
                connectionSession.AddEnabled = viewModel.SiteAssignationProperty != SmartService.Client.Business.Models.SiteAssignationProperties.Manager &&
                                           viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            }
        }

        /// <summary>
        /// First resets all four flags from DeviceConnectionRight, then narrows them. The
        /// global-gateway check comes first, then CheckSaltoConnection, and then Add and Clone are
        /// recomputed per assignation property. When neither early return is taken, Edit and Delete
        /// stay at the reset values.
        /// </summary>
        private void ConnectionSession_SelectionChanged(object sender, HierarchyControlArgs e)
        {
            var item = (ConnectionFieldModel)e.SelectedItem.Item;
            
            connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            connectionSession.CloneEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Clone);
            connectionSession.EditEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
            connectionSession.DeleteEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Remove);

            // Relies on SelectedSiteGateway having been set by SiteSession_SelectionChanged, since
            // the connection level sits under a selected site or gateway.
            if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway && viewModel.SelectedSiteGateway.IsGlobalGateway)
            {
                connectionSession.AddEnabled = false;
                connectionSession.EditEnabled = false;
                connectionSession.DeleteEnabled = false;
                connectionSession.CloneEnabled = false;
                return;
            }

            // A connection whose Externaltype is set locks every connection button, including Add,
            // for as long as it stays selected.
            if (CheckSaltoConnection(item))
            {
                connectionSession.AddEnabled = false;
                connectionSession.EditEnabled = false;
                connectionSession.DeleteEnabled = false;
                connectionSession.CloneEnabled = false;

                return;
            }

            switch (viewModel.SiteAssignationProperty)
            {
                // The Administrator case and the default case both re-apply the plain rights, the
                // same values as the reset above.
                case SmartService.Client.Business.Models.SiteAssignationProperties.Administrator:
                    connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
                    connectionSession.CloneEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Clone);
                    break;
                // Under Standard, Add is blocked under gateways, and Clone is blocked for a
                // connection with SiteId 0. For example, with a site selected and SiteId 0, Add
                // follows the right and Clone is false.
                case SmartService.Client.Business.Models.SiteAssignationProperties.Standard:
                    if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway)
                        connectionSession.AddEnabled = false;
                    else
                        connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
                    if (item.SiteId == 0)
                        connectionSession.CloneEnabled = false;
                    else
                        connectionSession.CloneEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Clone);
                    break;
                // Manager mirrors Standard. Add is allowed only under a gateway, and Clone only
                // when SiteId is 0. For example, with a site selected and SiteId 5, both Add and
                // Clone are false.
                case SmartService.Client.Business.Models.SiteAssignationProperties.Manager:
                    if (viewModel.SelectedSiteGateway.Type == SiteOrGateway.Gateway)
                        connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
                    else
                        connectionSession.AddEnabled = false;
                    if (item.SiteId == 0)
                        connectionSession.CloneEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Clone);
                    else
                        connectionSession.CloneEnabled = false;
                    break;
                default:
                    connectionSession.AddEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
                    connectionSession.CloneEnabled = viewModel.Operator.DeviceConnectionRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Clone);
                    break;
            }
        }

        /// <summary>
        /// A controller whose Externaltype is set disables Add, Edit and Delete. Otherwise all
        /// three follow DeviceControllerRight.
        /// </summary>
        private void ControllerSession_SelectionChanged(object sender, HierarchyControlArgs e)
        {
            var item = (ControllerFieldModel)e.SelectedItem.Item;

            if(CheckSaltoControl(item))
            {
                controllerSession.AddEnabled = false;
                controllerSession.EditEnabled = false;
                controllerSession.DeleteEnabled = false;
                return;
            }

            controllerSession.AddEnabled = viewModel.Operator.DeviceControllerRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Add);
            controllerSession.EditEnabled = viewModel.Operator.DeviceControllerRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Edit);
            controllerSession.DeleteEnabled = viewModel.Operator.DeviceControllerRight.HasFlag(SmartService.Client.Business.Models.AccessExtendedRights.Remove);
        }

        /// <summary>
        /// Returns true only when Externaltype differs from both its type's default and 0. For
        /// example, a value of 0 or the default gives false, and any other value gives true.
        /// </summary>
        private bool CheckSaltoConnection(ConnectionFieldModel connection)
        {
            if(connection.Externaltype != default)
            {
                if (connection.Externaltype != 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as CheckSaltoConnection, applied to a controller.
        /// </summary>
        private bool CheckSaltoControl(ControllerFieldModel controller)
        {
            if (controller.Externaltype != default)
            {
                if (controller.Externaltype != 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Saves the session and args for Resume, then opens an empty ConnectionView. It passes the
        /// session's ItemRef cast to ModelBase, which fits the site level handing over its
        /// SiteGatewayFieldModel itself as ItemRef.
        /// </summary>
        private void ConnectionSession_AddClick(object sender, HierarchyControlArgs e)
        {
            hierarchyControlSession = (HierarchyControlSession)sender;
            hierarchyControlArgs = e;

            Navigation.PushView(() => new ConnectionView((SmartService.Client.Business.Models.ModelBase)((HierarchyControlSession)sender).ItemRef));
        }

        /// <summary>
        /// Works out what the controller wizard needs: whether the list is empty (a null or
        /// zero-count Items list counts as first), the selected site or gateway, the session's
        /// ItemRef, and the parent connection's type.
        /// </summary>
        private void ControllerSession_AddClick(object sender, HierarchyControlArgs e)
        {
            hierarchyControlSession = (HierarchyControlSession)sender;
            hierarchyControlArgs = e;

            var sessionControl = sender as HierarchyControlSession;
            if (sessionControl != null)
            {
                var isFirstController = sessionControl.Items == null || sessionControl.Items.Count == 0;
                ConnectionType? parentConnectionType = null;

                // The parent of the controller level is the connection level, so its selected item
                // is cast to ConnectionFieldModel. If that item is null, parentConnectionType
                // stays null.
                var parent = (ConnectionFieldModel)hierarchyControlSession.ParentHierarchySession.SelectedItem.Item;

                if (parent != null)
                {
                    parentConnectionType = parent.ConnectionType;
                }

                Navigation.PushView(() => new ControllerWizardView(viewModel.SelectedSiteGateway, sessionControl.ItemRef, isFirstController, parentConnectionType));
            }
        }

        /// <summary>
        /// Opens ConnectionView with the parent reference and the connection to copy, but only when
        /// the selected item is a connection. RefreshAll runs right after the push either way, and
        /// Resume refreshes again if the editor returns OK or Accept.
        /// </summary>
        private void ConnectionSession_CloneClicked(object sender, HierarchyControlArgs e)
        {
            hierarchyControlSession = (HierarchyControlSession)sender;
            hierarchyControlArgs = e;
            var connectionToClone = e.SelectedItem.Item;
            if (connectionToClone is ConnectionFieldModel)
            {
                Navigation.PushView(() => new ConnectionView((SmartService.Client.Business.Models.ModelBase)((HierarchyControlSession)sender).ItemRef, (ConnectionFieldModel)connectionToClone));
            }

            hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox);
        }

        /// <summary>
        /// One delete handler serves every level. It sets clearSearchBox to false so that the
        /// refresh keeps the search text, then dispatches with is tests on the selected item. An
        /// item of any other type does nothing.
        /// </summary>
        private async void SiteSession_DeleteClicked(object sender, HierarchyControlArgs e)
        {
            hierarchyControlSession = (HierarchyControlSession)sender;
            hierarchyControlArgs = e;
            clearSearchBox = false;

            if (e.SelectedItem.Item is ConnectionFieldModel)
            {
                var connection = e.SelectedItem.Item as ConnectionFieldModel;

                // Each branch asks for confirmation first, and deletes and refreshes only when the
                // dialog returns OK.
                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteConnection, SR.deleteConnectionConfirmation, showPersonSupportBlock: true).WindowResult == ENWindowResult.OK)
                {
                    await viewModel.ConnectionDeleteAsync(connection.Id, CancellationToken);
                    // deletingItem is set because removing a child can change what the parent
                    // levels show.
                    hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox, deletingItem: true);
                }
            }
            else if (e.SelectedItem.Item is SiteGatewayFieldModel)
            {
                SiteGatewayFieldModel site = e.SelectedItem.Item as SiteGatewayFieldModel;

                // The site message fills its {0} placeholder with the selected item's display
                // Name.
                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteSystem, SR.CardDeleteMessage.Replace("{0}", e.SelectedItem.Name), showPersonSupportBlock: true).WindowResult == ENWindowResult.OK)
                {
                    await viewModel.DeleteSiteAsync(site.Id, CancellationToken);
                    hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox, deletingItem: true);
                }
            }
            else if (e.SelectedItem.Item is RelayFieldModel)
            {
                RelayFieldModel relay = e.SelectedItem.Item as RelayFieldModel;

                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteRelay, SR.DeleteRelayConfirmation, showPersonSupportBlock: true).WindowResult == ENWindowResult.OK)
                {
                    await viewModel.DeleteRelayAsync(relay.Id, CancellationToken);
                    hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox, deletingItem: true);
                }
            }
            else if (e.SelectedItem.Item is InputFieldModel)
            {
                InputFieldModel input = e.SelectedItem.Item as InputFieldModel;

                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteInput, SR.DeleteInputConfirmation, showPersonSupportBlock: true).WindowResult == ENWindowResult.OK)
                {
                    await viewModel.DeleteInputAsync(input.Id, CancellationToken);
                    hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox, deletingItem: true);
                }

            }
            else if (e.SelectedItem.Item is DoorFieldModel)
            {
                DoorFieldModel door = e.SelectedItem.Item as DoorFieldModel;

                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteDoor, SR.DeleteDoorConfirmation, showPersonSupportBlock: true).WindowResult == ENWindowResult.OK)
                {
                    await viewModel.DeleteDoorAsync(door.Id, CancellationToken);
                    hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox, deletingItem: true);
                }
            }
            else if (e.SelectedItem.Item is ControllerFieldModel)
            {
                ControllerFieldModel controller = e.SelectedItem.Item as ControllerFieldModel;

                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteController, SR.DeleteControllerConfirmation, showPersonSupportBlock: true).WindowResult == ENWindowResult.OK)
                {
                    await viewModel.DeleteControllerAsync(controller.Id, CancellationToken);
                    hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox, deletingItem: true);
                }
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so a subclass of any of these models matches no
        /// branch and nothing opens. Owner and site ids are read by walking ParentHierarchySession
        /// links, so this depends on the nesting order set up in CreateHierarchySession.
        /// </summary>
        private void SiteSession_EditClicked(object sender, HierarchyControlArgs e)
        {
            hierarchyControlSession = (HierarchyControlSession)sender;
            hierarchyControlArgs = e;

            if (e.SelectedItem.Item.GetType() == typeof(SiteGatewayFieldModel))
            {
                SiteGatewayFieldModel site = e.SelectedItem.Item as SiteGatewayFieldModel;
                // Gateways open no editor. Only Site entries push a SiteView.
                if (site.Type == SiteOrGateway.Site)
                {
                    Navigation.PushView(() => new SiteView(site));
                }
            }
            else if (e.SelectedItem.Item.GetType() == typeof(RelayFieldModel))
            {
                // Two levels above the device level is the connection level. Its ItemRef is the
                // site or gateway model, and its selected item gives the connection Id that is
                // passed as owner.
                var parentItem = (SiteGatewayFieldModel)hierarchyControlSession.ParentHierarchySession.ParentHierarchySession.ItemRef;
                var ownerId = ((ConnectionFieldModel)hierarchyControlSession.ParentHierarchySession.ParentHierarchySession.SelectedItem.Item).Id;
                // RelayView receives the relay Id, the parent controller's display name, the site
                // or gateway Id and the connection Id.
                Navigation.PushView(() => new RelayView((int)e.SelectedItem.ItemRef, hierarchyControlSession.ParentHierarchySession.SelectedItem.Name, parentItem.Id, ownerId));
            }
            else if (e.SelectedItem.Item.GetType() == typeof(InputFieldModel))
            {
                var ownerId = ((ConnectionFieldModel)hierarchyControlSession.ParentHierarchySession.ParentHierarchySession.SelectedItem.Item).Id;
                // ControllerId is read with .Value, so an input reaching this branch must carry a
                // controller Id.
                Navigation.PushView(() => new InputView((int)e.SelectedItem.ItemRef, e.SelectedItem.SiteGatewayId, ((InputFieldModel)e.SelectedItem.Item).ControllerId.Value, hierarchyControlSession.ParentHierarchySession.SelectedItem.Name, ownerId));
            }
            else if (e.SelectedItem.Item.GetType() == typeof(DoorFieldModel))
            {
                // Three levels up is the site level, whose ItemRef is the model itself. If that
                // reference is not a SiteGatewayFieldModel, no door editor opens.
                var siteModel = hierarchyControlSession.ParentHierarchySession.ParentHierarchySession.ParentHierarchySession.SelectedItem.ItemRef as SiteGatewayFieldModel;

                if (siteModel != null)
                {
                    // The final DoorView flag is true only for a gateway whose GSIType is not
                    // Spot. Sites and Spot gateways get false.
                    if (siteModel.Type == SiteOrGateway.Gateway && siteModel.GSIType != GatewayType.Spot)
                    {
                        Navigation.PushView(() => new DoorView(e.SelectedItem.Item as DoorFieldModel, hierarchyControlSession.ParentHierarchySession.SelectedItem.Name, true));
                    }
                    else
                    {
                        Navigation.PushView(() => new DoorView(e.SelectedItem.Item as DoorFieldModel, hierarchyControlSession.ParentHierarchySession.SelectedItem.Name, false));
                    }
                }
            }
            else if (e.SelectedItem.Item.GetType() == typeof(ControllerFieldModel))
            {
                ControllerFieldModel selectedItem = e.SelectedItem.Item as ControllerFieldModel;
                // KTES controllers get their own view, with the owner taken from the site level
                // two sessions above the controller level. Every other controller uses
                // ControllerView.
                if (selectedItem.KtType == SmartService.Client.Business.Models.KTTypes.KTES)
                {
                    var ownerId = ((SiteGatewayFieldModel)hierarchyControlSession.ParentHierarchySession.ParentHierarchySession.SelectedItem.Item).Id;
                    Navigation.PushView(() => new UI.HardwareSetup.Controllers.Views.KtesControllerView(selectedItem, ownerId));
                    return;
                }

                Navigation.PushView(() => new UI.HardwareSetup.Controllers.Views.ControllerView(selectedItem));
            }
            else if (e.SelectedItem.Item.GetType() == typeof(ConnectionFieldModel))
            {
                Navigation.PushView(() => new ConnectionView(e.SelectedItem.Item as ConnectionFieldModel));
            }
        }

        /// <summary>
        /// Saves the session and args like the other handlers, so Resume can refresh the site level
        /// after the new SiteView returns.
        /// </summary>
        private void SiteSession_AddClicked(object sender, HierarchyControlArgs e)
        {
            hierarchyControlSession = (HierarchyControlSession)sender;
            hierarchyControlArgs = e;

            Navigation.PushView(() => new SiteView());
        }

        /// <summary>
        /// Mirrors the hierarchy control's busy state onto the tab's IsBusy.
        /// </summary>
        private void HierarchyView_IsBusy(object sender, bool e)
        {
            IsBusy = e;
        }

        /// <summary>
        /// Child editors return here. Only an OK result (Accept from the connection screen)
        /// refreshes the branch remembered by the last add, edit, clone or delete handler.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (windowResult == ENWindowResult.OK || windowResult == ENWindowResult.Accept)
            {
                // Uses whichever session and args the last handler saved, along with the current
                // clearSearchBox value.
                hierarchyControl.RefreshAll(hierarchyControlArgs, hierarchyControlSession, clearSearchBox);
            }
        }

        /// <summary>
        /// Must run before CreateHierarchySession, because it creates hierarchyControl. The control
        /// is made through the base class's CreateControl factory, and its IsBusy event is
        /// subscribed before it is added to the stretched panel.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalPlacement = ENVerticalPlacement.Stretch,
                FillMode = ENStackFillMode.Stretch
            };

            hierarchyControl = CreateControl(() =>
            {
                return new HierarchyControl();
            });

            hierarchyControl.IsBusy += HierarchyView_IsBusy;

            mainPanel.AddChild(hierarchyControl);
        }
    }
}
