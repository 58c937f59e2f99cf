/*
 * Holds the state of the form that assigns an enrolled controller to a site or a connection.
 * InitializeAsync loads gateways, sites and pass-through connections in parallel, reapplies the
 * gateway filter, then decides which radio rows to show from the operator's site-assignation
 * setting and from PassedThroughMaster, and picks a default option. Setting
 * SelectedRadioButtonIndex clears every earlier choice and checks one radio flag. The gateway,
 * site and connection index setters turn list positions into ids, and choosing a gateway narrows
 * Connections to that gateway. RecommendedGatewayId has to be set before InitializeAsync, because
 * LoadGateways reads it to filter and preselect gateways.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web;
using Renvenor.Entrapass.Web.UI.Resources;
using ApplicationContext = Renvenor.Entrapass.Web.UI.ApplicationContext;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    public class ControllerConfigurationControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Hattrix is read once here, so later changes to the operator do not reach an existing
        /// instance.
        /// </summary>
        public ControllerConfigurationControlViewModel()
        {
            Hattrix = ApplicationContext.SmartService.Operator.Hattrix == true;
        }

        public bool Hattrix
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public string MACAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SerialNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BillingZipPostalCode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string MasterConnectionName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public IList<GatewayModel> Gateways { get; set; }
        public IList<SiteFieldModel> Sites { get; set; }
        public IList<ConnectionFieldModel> AllConnections { get; set; }
        public IList<ConnectionFieldModel> Connections { get; set; }

        public PassedThroughMaster PassedThroughMaster
        {
            get => GetProperty<PassedThroughMaster>();
            private set => SetProperty(value);
        }

        public NewSiteConnectionTypes NewSiteConnectionType
        {
            get => GetProperty<NewSiteConnectionTypes>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Read from the current application context on every access rather than stored; a null
        /// value matches no case in LoadSiteAssignationProperty, so in master mode every display
        /// row stays hidden.
        /// </summary>
        public SiteAssignationProperties? SiteAssignation => ApplicationContext.Current.SmartService.Operator.SiteAssignationProperty;

        public string SiteDescription1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SiteDescription2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ConnectionDescription1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ConnectionDescription2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The setter first resets all four radio flags, both list selections, the four
        /// descriptions and NewSiteConnectionType, then checks the single option named by the
        /// index. An index outside the enum leaves everything cleared. The descriptions are emptied
        /// after the site index is reset, so text generated by SelectedSiteId does not survive a
        /// switch of option.
        /// </summary>
        public int SelectedRadioButtonIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);

                // Resetting the site and connection indexes below also clears SelectedSiteId and
                // SelectedConnectionId through their setters, and the site reset reads Sites.
                CreateSiteRadioButtonChecked = false;
                SelectSiteRadioButtonChecked = false;
                CreateConnectionRadioButtonChecked = false;
                SelectConnectionRadioButtonChecked = false;
                SelectedSiteIndex = -1;
                SelectedConnectionIndex = -1;
                SiteDescription1 = string.Empty;
                SiteDescription2 = string.Empty;
                ConnectionDescription1 = string.Empty;
                ConnectionDescription2 = string.Empty;
                NewSiteConnectionType = default;

                switch ((Enrollments.SelectedRadioButtonIndex)value)
                {
                    case Enrollments.SelectedRadioButtonIndex.ExistingSite:
                        SelectSiteRadioButtonChecked = true;
                        break;
                    case Enrollments.SelectedRadioButtonIndex.ExistingConnection:
                        SelectConnectionRadioButtonChecked = true;
                        break;
                    case Enrollments.SelectedRadioButtonIndex.NewSite:
                        NewSiteConnectionType = NewSiteConnectionTypes.NewConnectionInNewSite;
                        CreateSiteRadioButtonChecked = true;
                        break;
                    case Enrollments.SelectedRadioButtonIndex.NewConnection:
                        NewSiteConnectionType = NewSiteConnectionTypes.NewConnection;
                        CreateConnectionRadioButtonChecked = true;
                        break;
                }
            }
        }

        public bool CreateSiteRadioButtonChecked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool SelectSiteRadioButtonChecked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool CreateConnectionRadioButtonChecked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool SelectConnectionRadioButtonChecked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool SitesExist
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool ConnectionsExist
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplayRadioButtonGrid
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplayCreateSiteRadioRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplaySelectSiteRadioRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplayCreateConnectionRadioRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplaySelectConnectionRadioRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplayCreateSiteSingleRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplayCreateConnectionSingleRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplaySelectConnectionSingleRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool DisplayBillingZipOrPostalCodeRow
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnrollmentDisplayConnection
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool EnrollmentDisplaySite
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Set to true by LoadGateways when the recommended gateway is not multi-site; it then
        /// decides whether the site and connection enrollment fields are shown.
        /// </summary>
        public bool isGlobal
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int? SelectedGatewayId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int RecommendedGatewayId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Index into Gateways. A non-negative index filters AllConnections down to the matching
        /// gateway id, and an index past the end uses id 0. For example, with Gateways holding ids
        /// 5 and 9, index 1 selects id 9 and keeps only the connections whose GatewayId is 9. A
        /// negative index clears Connections and sets SelectedGatewayId to null. If AllConnections
        /// is still null, Connections becomes null. The connection selection is always reset,
        /// because the old index points into the previous list.
        /// </summary>
        public int SelectedGatewayIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                if (value >= 0)
                {
                    var selectedGatewayId = value < Gateways.Count ? Gateways[value].Id : 0;

                    Connections = AllConnections?.Where(q => q.GatewayId == selectedGatewayId).ToList();
                    SelectedGatewayId = selectedGatewayId;
                }
                else
                {
                    Connections = default;
                    SelectedGatewayId = default;
                }

                SelectedConnectionIndex = -1;
            }
        }

        /// <summary>
        /// When the id matches a site, proposes connection descriptions numbered after the count of
        /// that site's connections in the gateway-filtered Connections. For example, a site
        /// described as Lobby with 2 such connections gives "Lobby" plus the Controller resource
        /// plus "#3". Connections must be loaded before a matching id is set.
        /// </summary>
        public int? SelectedSiteId
        {
            get => GetProperty<int?>();
            set
            {
                SetProperty(value);
                var site = Sites.FirstOrDefault(s => s.Id == value);
                if (site != null)
                {
                    var numberConnection = Connections.Count(c => c.SiteId == value);
                    ConnectionDescription1 = $"{site.Description} {SR.Controller} #{numberConnection + 1}";
                    ConnectionDescription2 = $"{site.Description2} {SR.Controller} #{numberConnection + 1}";
                }
            }
        }

        /// <summary>
        /// Positions are offset by one, so 0 and negative values mean no site; index 3 selects
        /// Sites[2].Id, and a position past the end yields id 0.
        /// </summary>
        public int SelectedSiteIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);

                if (value > 0)
                {
                    SelectedSiteId = value - 1 < Sites.Count ? Sites[value - 1].Id : 0;
                }
                else
                {
                    SelectedSiteId = default;
                }
            }
        }

        public int? SelectedConnectionId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Same one-based mapping as SelectedSiteIndex, applied to the gateway-filtered
        /// Connections, so it is only meaningful after a gateway has been chosen.
        /// </summary>
        public int SelectedConnectionIndex
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);

                if (value > 0)
                {
                    SelectedConnectionId = value - 1 < Connections.Count ? Connections[value - 1].Id : 0;
                }
                else
                {
                    SelectedConnectionId = default;
                }
            }
        }

        /// <summary>
        /// LoadGateways can set SelectedGatewayIndex before LoadConnections has filled
        /// AllConnections, because the three loads run at the same time.
        /// </summary>
        public async Task InitializeAsync(CancellationToken cancellationToken)
        {
            await Task.WhenAll(
                LoadGateways(cancellationToken),
                LoadSites(cancellationToken),
                LoadConnections(cancellationToken)
            );

            // Reapply the gateway filter now that AllConnections is certainly loaded.
            SelectedGatewayIndex = SelectedGatewayIndex;

            // The display rules read SitesExist, ConnectionsExist and isGlobal, which are set by
            // the loads, so this call must come after they all finish.
            LoadSiteAssignationProperty();
        }

        /// <summary>
        /// If the recommended gateway is found and is not multi-site, the list holds only that
        /// gateway and the mode becomes global. Otherwise, including when no gateway has
        /// RecommendedGatewayId, the list holds every multi-site gateway.
        /// </summary>
        private async Task LoadGateways(CancellationToken cancellationToken)
        {
            var gateways = await ApplicationContext.GatewayService.GetListAsync(
                GatewayExtraFieldType.MultiSiteProperty, cancellationToken);
            var gatewayList = gateways.ToList();

            Gateways = new List<GatewayModel>();
            var recommendedGateway = gatewayList.FirstOrDefault(g => g.Id == RecommendedGatewayId);
            // The null fallback of true sends a missing recommended gateway to the multi-site
            // branch.
            if (!(recommendedGateway?.IsMultiSite ?? true))
            {
                Gateways.Add(recommendedGateway);
                isGlobal = true;
            }
            else
            {
                gatewayList.Where(g => g.IsMultiSite).ForEach(g => { Gateways.Add(g); });
            }

            // The recommended gateway is the same instance that was added to Gateways, so IndexOf
            // finds it. Without a recommendation, the gateway with the highest id among all
            // fetched gateways is preselected; if that gateway is not multi-site, it is absent
            // from Gateways, IndexOf gives -1 and the selection is cleared.
            if (recommendedGateway != null)
            {
                SelectedGatewayIndex = Gateways.IndexOf(recommendedGateway);
            }
            else
            {
                var defaultGateway = Gateways.FirstOrDefault(g => g.Id == gatewayList.Max(gw => gw.Id));
                SelectedGatewayIndex = Gateways.IndexOf(defaultGateway);
            }
        }

        private async Task LoadSites(CancellationToken cancellationToken)
        {
            Sites = (await ApplicationContext.SiteService.GetListAsync(SiteExtraFieldType.None, cancellationToken))
                .ToList();
            // Feeds the display rules and the choice of default radio option.
            SitesExist = Sites.Count > 0;
        }

        private async Task LoadConnections(CancellationToken cancellationToken)
        {
            var connections = (await ApplicationContext.ConnectionService.GetListAsync(
                ConnectionExtraFieldType.All, cancellationToken)).ToList();
            // Only PassThroughWG and PassThroughPM connections are kept, ordered by description.
            // ConnectionsExist counts them across all gateways, not just the selected one.
            AllConnections = connections
                .FindAll(q => q.ConnectionType is ConnectionType.PassThroughWG or ConnectionType.PassThroughPM)
                .OrderBy(c => c.Description)
                .ToList();
            ConnectionsExist = AllConnections.Count > 0;
        }

        /// <summary>
        /// Hides every row, then shows rows according to the assignation mode in master mode; any
        /// other mode shows only the single select-connection row. The two EnrollmentDisplay flags
        /// are not reset here, so they keep their earlier values when no case applies.
        /// </summary>
        private void LoadSiteAssignationProperty()
        {
            DisplayRadioButtonGrid = false;
            DisplayCreateSiteRadioRow = false;
            DisplayCreateConnectionRadioRow = false;
            DisplaySelectSiteRadioRow = false;
            DisplaySelectConnectionRadioRow = false;
            DisplayCreateSiteSingleRow = false;
            DisplayCreateConnectionSingleRow = false;
            DisplaySelectConnectionSingleRow = false;

            if (PassedThroughMaster == PassedThroughMaster.Master)
            {
                switch (SiteAssignation)
                {
                    case SiteAssignationProperties.Both:
                        DisplayRadioButtonGrid = true;
                        DisplayCreateSiteRadioRow = true;
                        DisplayCreateConnectionRadioRow = true;
                        DisplaySelectSiteRadioRow = SitesExist;
                        DisplaySelectConnectionRadioRow = ConnectionsExist;
                        EnrollmentDisplayConnection = true;
                        EnrollmentDisplaySite = !isGlobal;
                        break;

                    case SiteAssignationProperties.OnlySite:
                        // The radio grid appears only when both sites and connections exist.
                        // Otherwise the single create-site row is shown instead.
                        DisplayRadioButtonGrid = SitesExist && ConnectionsExist;
                        DisplaySelectSiteRadioRow = true;
                        DisplaySelectConnectionRadioRow = true;
                        DisplayCreateSiteRadioRow = true;
                        DisplayCreateSiteSingleRow = !SitesExist || !ConnectionsExist;
                        EnrollmentDisplayConnection = isGlobal;
                        EnrollmentDisplaySite = !isGlobal;
                        break;

                    case SiteAssignationProperties.OnlyConnection:
                        // With no pass-through connections there is nothing to pick, so the single
                        // create-connection row replaces the grid.
                        DisplayRadioButtonGrid = ConnectionsExist;
                        DisplaySelectConnectionRadioRow = true;
                        DisplayCreateConnectionRadioRow = true;
                        DisplayCreateConnectionSingleRow = !ConnectionsExist;
                        EnrollmentDisplayConnection = true;
                        EnrollmentDisplaySite = false;
                        break;
                }
            }
            else
            {
                DisplaySelectConnectionSingleRow = true;
            }

            // Picks a default only when the grid is shown, preferring an existing site, then an
            // existing connection, then a new site. For example, in OnlySite mode with both sites
            // and connections, ExistingSite is chosen.
            if (DisplayRadioButtonGrid)
            {
                if (SitesExist && DisplaySelectSiteRadioRow)
                {
                    SelectedRadioButtonIndex = (int)Enrollments.SelectedRadioButtonIndex.ExistingSite;
                    return;
                }

                if (ConnectionsExist)
                {
                    SelectedRadioButtonIndex = (int)Enrollments.SelectedRadioButtonIndex.ExistingConnection;
                    return;
                }

                SelectedRadioButtonIndex = (int)Enrollments.SelectedRadioButtonIndex.NewSite;
            }
        }
    }
}
