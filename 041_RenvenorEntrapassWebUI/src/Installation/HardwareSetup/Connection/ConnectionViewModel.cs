/*
 * Edits one connection record. The constructor copies the record's fields into bindable
 * properties, and most property setters write each edited value straight back to that same record.
 * For a record whose Id is 0, it seeds default values instead and links the record to the parent
 * site or gateway. Combo box selections become record fields through each item's Tag, and null
 * selections map to fallback values. The async methods load or save data through application
 * services: the label list must be loaded before SaveAdditionalInformation sends it back, and the
 * serial port list depends on the record's current GatewayId.
 */
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    public class ConnectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Read once from server settings in the constructor. The MacAddress setter puts this
        /// prefix and a dash in front of the user-entered suffix.
        /// </summary>
        private string beginningMacAddress;
        /// <summary>
        /// Placeholder address used for new records and whenever the DHCP option is chosen.
        /// </summary>
        private const string defaultIpAddress = "0.0.0.0";
        private const string defaultSubnetMask = "255.255.255.0";

        /// <summary>
        /// Filled at the end of the constructor, with entries added from the fastest rate to the
        /// slowest.
        /// </summary>
        public IOrderedDictionary<BaudRate, string> BaudRates { get; private set; }

        #region [public]

        /// <summary>
        /// Both models are assigned first because almost every property set below has a setter that
        /// dereferences ConnectionModel. Those setters run during construction, so loading a value
        /// also writes it back into the record. For example, Port "18810" is parsed and stored
        /// again as IpPort.
        /// </summary>
        public ConnectionViewModel(
            ModelBase parentModel,
            ConnectionModel connectionModel)
        {
            this.ParentModel = parentModel;
            this.ConnectionModel = connectionModel;
            // Must be read before MacAddress is assigned below, because that setter concatenates
            // this prefix.
            this.beginningMacAddress = Renvenor.Entrapass.Web.UI.ApplicationContext.Current.ServerSettings.BeginningMacAddress;
            // Maps the connection type to localized text. Unlisted types get an empty string, and
            // new records get an empty string later as well.
            switch (this.ConnectionModel.ConnectionType)
            {
                case ConnectionType.Direct:
                    this.ConnectionTypeText = SR.Direct;
                    break;
                case ConnectionType.TCPIP:
                    this.ConnectionTypeText = SR.TCPIP;
                    break;
                case ConnectionType.Modem:
                    this.ConnectionTypeText = SR.Modem;
                    break;
                case ConnectionType.IpLink:
                    this.ConnectionTypeText = SR.IpLink;
                    break;
                case ConnectionType.IPKT400:
                    this.ConnectionTypeText = SR.IPKT400;
                    break;
                case ConnectionType.IPKTES:
                    this.ConnectionTypeText = SR.IPKTES;
                    break;
                case ConnectionType.IPKTONE:
                    this.ConnectionTypeText = SR.IPKTONE;
                    break;
                case ConnectionType.IPKTTWO:
                    this.ConnectionTypeText = SR.IPKTTWO;
                    break;
                default:
                    this.ConnectionTypeText = String.Empty;
                    break;
            }
            this.PrimaryLanguage = this.ConnectionModel.PrimaryName;
            this.SecondaryLanguage = this.ConnectionModel.SecondaryName;
            this.BillingZip = this.ConnectionModel.BillingZipId;
            // A null operator flag leaves billing zip editing disabled.
            this.BillingZipEnabled = this.ApplicationContext.SmartService.Operator.Hattrix.GetValueOrDefault();
            // Takes exactly 8 characters starting at index 9; a missing or shorter stored address
            // gives an empty suffix. The setter below rebuilds the full value as the server
            // prefix, a dash and this suffix.
            this.MacAddress = this.ConnectionModel.MacAddress?.Length >= 17 ? this.ConnectionModel.MacAddress.Substring(9, 8) : String.Empty;
            // The ProtocolChecked setter rewrites both Protocol and KtipCommType, so Protocol ends
            // up matching KtipCommType even if the stored values differed.
            this.ProtocolChecked = this.ConnectionModel.KtipCommType == Protocols.ATP;
            // A missing port becomes 18810. Format "00000" pads to five digits, so 80 becomes
            // "00080", and the Port setter parses it back to 80.
            this.Port = (this.ConnectionModel.IpPort ?? 18810).ToString("00000");
            // When this is false, the setter switches the record to DHCP and overwrites the four
            // address fields with defaults. The four assignments that follow run afterwards and
            // put the stored values back, so the order of these lines matters.
            this.IpConfigurationChecked = this.ConnectionModel.AddressType == IpAddressType.StaticIp;
            this.IpAddress = this.ConnectionModel.IpAddress;
            this.SubnetMask = this.ConnectionModel.SubnetMask;
            this.GatewayRouter = this.ConnectionModel.GatewayRouter;
            this.CorporateDomainNameServer = this.ConnectionModel.CorporateDomainNameServer ?? String.Empty;
            // A missing serial port shows as "00", and 3 shows as "03". The CommunicationPort
            // setter parses the text and writes it back to SerialPort.
            this.CommunicationPort = (this.ConnectionModel.SerialPort ?? 0).ToString("00");
            // Keeps the port the record had when the form opened. Nothing in this class changes it
            // later.
            this.PreviousSerialPort = this.ConnectionModel.SerialPort ?? 0;
            this.OverrideGatewayChecked = this.ConnectionModel.UseIpGatewayDefinition ?? false;
            this.GatewayIpAddressChecked = this.ConnectionModel.UseCorporateIpAddress ?? false;
            this.GatewayIpAddress = this.ConnectionModel.CorporateIpAddress;
            // Both this setter and GatewayIpAddressChecked call SetDomainState, but that helper
            // only inspects DomainNameChecked.
            this.DomainNameChecked = this.ConnectionModel.UseCorporateDomainName ?? false;
            this.DomainName = this.ConnectionModel.CorporateDomainName ?? String.Empty;
            // Stays true only for a new record whose parent is not a gateway. Every other path
            // below turns it off.
            this.GatewayComboBoxEnable = true;
            // HWI-NEW
            // Hardware Wizard
            // Default values for new controller device added

            if (this.ConnectionModel.Id == 0)
            {
                // An Id of 0 takes this branch, which replaces the loaded values with defaults for
                // a new device.
                this.ConnectionTypeText = String.Empty;
                // Written directly to the record rather than through
                // ControllerLoopBaudRateSelectedItem, so KtIpLoopSpeed is not set here.
                this.ConnectionModel.BaudRate = 115200;
                // False selects the OC protocol for both protocol fields.
                this.ProtocolChecked = false;
                this.Port = "18810";
                // False already switches to DHCP and applies the address defaults. The next four
                // lines assign the same values again.
                this.IpConfigurationChecked = false;
                this.IpAddress = defaultIpAddress;
                this.SubnetMask = defaultSubnetMask;
                this.GatewayRouter = defaultIpAddress;
                this.CorporateDomainNameServer = defaultIpAddress;
                this.GatewayIpAddress = defaultIpAddress;
                // The parent decides SiteId. A site parent gives its own Id, a gateway-type parent
                // gives 0, and any other SiteGatewayFieldModel gives its Id. Any other parent
                // leaves SiteId unchanged.
                var siteItem = this.ParentModel as SiteFieldModel;
                if (siteItem != null)
                {
                    this.ConnectionModel.SiteId = siteItem.Id;
                }
                else
                {
                    var gatewayItem = this.ParentModel as SiteGatewayFieldModel;
                    if (gatewayItem != null)
                    {
                        if (gatewayItem.Type == SiteOrGateway.Gateway)
                            this.ConnectionModel.SiteId = 0;
                        else
                            this.ConnectionModel.SiteId = gatewayItem.Id;
                    }
                }
                // Setting this runs SetDomainState, which uses the DomainNameChecked value loaded
                // earlier.
                this.GatewayIpAddressChecked = true;
                this.ConnectionModel.IpTimeout = 10;
                this.ConnectionModel.ModemBrand = "0";
                this.ConnectionModel.PollingFrequency = 1;
                this.ConnectionModel.SerialPort = 0;
                this.ConnectionModel.ResponseTimeoutRatio = 1;

                // A connection created under a gateway is bound to that gateway, and the gateway
                // combo box is locked so the binding cannot be changed.
                if (this.ParentModel is SiteGatewayFieldModel siteGateway && siteGateway.Type == SiteOrGateway.Gateway)
                {
                    this.GatewayComboBoxEnable = false;
                    this.ConnectionModel.GatewayId = siteGateway.Id;
                }
            }
            else
            {
                // Existing records cannot move to another gateway from this form.
                this.GatewayComboBoxEnable = false; // HWI-USE
            }
            // end of Hardware Wizard card

            this.CommentText = this.ConnectionModel.Comment;

            // Built last. The record's BaudRate is set separately, through the constructor default
            // or ControllerLoopBaudRateSelectedItem.
            this.BaudRates = new OrderedDictionary<BaudRate, string>
            {
                { BaudRate.Rate_115200, "115200" },
                { BaudRate.Rate_57600, "57600" },
                { BaudRate.Rate_38400, "38400" },
                { BaudRate.Rate_19200, "19200" },
                { BaudRate.Rate_9600, "9600" },
                { BaudRate.Rate_4800, "4800" },
                { BaudRate.Rate_2400, "2400" },
                { BaudRate.Rate_1200, "1200" }
            };
        }
        #endregion [public]

        #region [public properties]

        /// <summary>
        /// The constructor enables it only for a new record whose parent is not a gateway.
        /// </summary>
        public bool GatewayComboBoxEnable
        {
            get
            {
                return this.GetProperty<bool>();
            }
            set
            {
                this.SetProperty<bool>(value);
            }
        }

        /// <summary>
        /// Filled by LoadSerialDeviceList for the gateway currently stored on the record.
        /// </summary>
        public ICollection<short> SerialDeviceList
        {
            get
            {
                return this.GetProperty<ICollection<short>>();
            }
            set
            {
                this.SetProperty<ICollection<short>>(value);
            }
        }

        public ModelBase ParentModel { get; private set; }
        public ConnectionModel ConnectionModel { get; private set; }
        /// <summary>
        /// Write-only. Each assignment recomputes SaveEnabled, which is true only when the
        /// operator's DeviceConnectionRight contains every bit of the value. A value with no bits
        /// set passes.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                this.SetProperty(value);
                this.SaveEnabled =
                    this.ApplicationContext.SmartService.Operator.DeviceConnectionRight.HasFlag(value);
            }
        }
        /// <summary>
        /// Changed only through RightsNeededToSave.
        /// </summary>
        public Boolean SaveEnabled
        {
            get { return GetProperty<Boolean>(); }
            private set { SetProperty(value); }
        }

        /// <summary>
        ///   PIV-1060 EL-4000 no longer support Enable | Disable
        ///   Since the device is not support Enable/Disable, we need to hide the Enable/Disable button.
        ///   Because we already supported enable/disable in doors & readers, we just hide here.
        /// </summary>
        public bool IsEnableDisableVisible
        {
            // Direct connections hide the enable/disable control. Every other type shows it.
            get { return this.ConnectionModel.ConnectionType != ConnectionType.Direct; }
        }

        /// <summary>
        /// PIV-1060 EL-4000 no longer support Enable | Disable
        /// </summary>
        public bool IsConnectionEnabled
        {
            // The stored property value is read but discarded. The result always comes from the
            // record's EnableMac, and null counts as enabled.
            get
            {
                // no need to get the value
                base.GetProperty<bool>();

                // update enable /disable issue.
                if (!this.ConnectionModel.EnableMac.HasValue)
                {
                    return true;
                }

                return this.ConnectionModel.EnableMac.Value;
            }
            set
            {
                // Kept in both the property store and the record, so the getter and the saved
                // record agree.
                this.SetProperty(value);
                this.ConnectionModel.EnableMac = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the record directly, bypassing the property store. ConnectionTypeText
        /// is not recomputed when this changes.
        /// </summary>
        public ConnectionType ConnectionType
        {
            get { return this.ConnectionModel.ConnectionType; }
            set { this.ConnectionModel.ConnectionType = value; }
        }

        /// <summary>
        /// Text that does not parse as an integer is kept in the property, but the record's
        /// SerialPort keeps its last valid value.
        /// </summary>
        public string CommunicationPort
        {
            get { return this.GetProperty<string>(); }
            private set
            {
                this.SetProperty(value);
                if (int.TryParse(value, out int intValue))
                {
                    ConnectionModel.SerialPort = value.ToNullableInt32();
                }
            }
        }

        public int? PreviousSerialPort
        {
            get { return this.GetProperty<int?>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// Set by SetDomainState whenever either domain-related check box changes.
        /// </summary>
        public ENVisibility DomainErrorMessageContainerVisibility
        {
            get { return this.GetProperty<ENVisibility>(); }
            set { this.SetProperty(value); }
        }

        // PIV-296 Add keypad & gateway information
        public async Task SaveAdditionalInformation(CancellationToken cancellationToken)
        {
            // Sends whatever ConnectionInfoLabelModelList currently holds. Inside this class, that
            // list is filled only by GetConnectionInformationLabelNames, so call that method
            // first.
            await this.ApplicationContext.ConnectionService
                .SaveConnectionInfoLabelsAsync(ConnectionInfoLabelModelList, cancellationToken);
        }

        // Visible
        public string ConnectionTypeText
        {
            get { return this.GetProperty<string>(); }
            private set { this.SetProperty(value); }
        }

        public bool BillingZipEnabled
        {
            get { return this.GetProperty<bool>(); }
            private set { this.SetProperty(value); }
        }

        public string CommentText
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.Comment = value;
            }
        }

        /// <summary>
        /// A null selection stores 0. Otherwise the item's Tag must hold a boxed int, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public NComboBoxItem MapSeletedItem
        {
            get { return this.GetProperty<NComboBoxItem>(); }
            set
            {
                this.SetProperty(value);
                if (value == null)
                {
                    this.ConnectionModel.Graphic = 0;
                    return;
                }
                this.ConnectionModel.Graphic = (int)value.Tag;
            }
        }

        /// <summary>
        /// Same mapping as the map selection: null stores 0, and otherwise the int Tag becomes
        /// VideoView.
        /// </summary>
        public NComboBoxItem CameraSeletedItem
        {
            get { return this.GetProperty<NComboBoxItem>(); }
            set
            {
                this.SetProperty(value);
                if (value == null)
                {
                    this.ConnectionModel.VideoView = 0;
                    return;
                }
                this.ConnectionModel.VideoView = (int)value.Tag;
            }
        }

        /// <summary>
        /// Index 0 uses the corporate IP address and index 1 uses the domain name, each turning the
        /// other flag off. Any other index changes only the stored index and leaves both record
        /// flags as they were.
        /// </summary>
        public int SelectedIndexOverrideGatewayIpRadioButton
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                switch (value)
                {
                    case 0:
                        this.ConnectionModel.UseCorporateIpAddress = true;
                        this.ConnectionModel.UseCorporateDomainName = false;
                        break;
                    case 1:
                        this.ConnectionModel.UseCorporateDomainName = true;
                        this.ConnectionModel.UseCorporateIpAddress = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Does not write to the record. UseCorporateDomainName changes only through
        /// SelectedIndexOverrideGatewayIpRadioButton.
        /// </summary>
        public bool? DomainNameChecked
        {
            get { return this.GetProperty<bool?>(); }
            set
            {
                this.SetProperty(value);
                this.SetDomainState();
            }
        }

        public bool DomainNameRequired
        {
            get { return this.GetProperty<bool>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// The domain name takes precedence, then the corporate IP address, and finally the
        /// auto-discovered address. A null flag counts as false.
        /// </summary>
        public string DefaultIpAddress
        {
            get
            {
                if (this.ConnectionModel.GsiUseCorporateDomainName ?? false)
                {
                    return this.ConnectionModel.GsiCorporateDomainName;
                }
                if (this.ConnectionModel.GsiUseCorporateIpAddress ?? false)
                {
                    return this.ConnectionModel.GsiCorporateIpAddress;
                }

                return this.ConnectionModel.GsiAutoDiscoveredIpAddress;
            }
        }

        /// <summary>
        /// The constructor gives new records the placeholder address here, so CorporateIpAddress
        /// starts as that placeholder.
        /// </summary>
        public string GatewayIpAddress
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.CorporateIpAddress = value;
            }
        }

        public string DomainName
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.CorporateDomainName = value;
            }
        }

        /// <summary>
        /// Like DomainNameChecked, this only refreshes the domain state and never writes to the
        /// record.
        /// </summary>
        public bool? GatewayIpAddressChecked
        {
            get { return this.GetProperty<bool?>(); }
            set
            {
                this.SetProperty(value);
                this.SetDomainState();
            }
        }

        /// <summary>
        /// The nullable value is copied to the record unchanged, including null.
        /// </summary>
        public bool? OverrideGatewayChecked
        {
            get { return this.GetProperty<bool?>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.UseIpGatewayDefinition = value;
            }
        }

        public string SecondaryLanguage
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.SecondaryName = value;
            }
        }

        public string PrimaryLanguage
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.PrimaryName = value;
            }
        }

        /// <summary>
        /// A null selection stores -1. LoadSerialDeviceList queries by this GatewayId, so choose
        /// the gateway before loading serial ports.
        /// </summary>
        public NComboBoxItem GatewaySelectedItem
        {
            get { return this.GetProperty<NComboBoxItem>(); }
            set
            {
                this.SetProperty(value);
                if (value == null)
                {
                    this.ConnectionModel.GatewayId = -1;
                    return;
                }
                this.ConnectionModel.GatewayId = (int)value.Tag;
            }
        }

        /// <summary>
        /// Both a null selection and a Tag of 0 store no time zone. Any other int Tag is stored as
        /// the TimeZoneId.
        /// </summary>
        public NComboBoxItem TimezoneSeletedItem
        {
            get { return this.GetProperty<NComboBoxItem>(); }
            set
            {
                this.SetProperty(value);

                if (value == null)
                {
                    this.ConnectionModel.TimeZoneId = null;
                    return;
                }

                if ((int)value.Tag == 0)
                    this.ConnectionModel.TimeZoneId = null;
                else
                    this.ConnectionModel.TimeZoneId = (int)value.Tag;
            }
        }

        public string BillingZip
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.BillingZipId = value;
            }
        }

        /// <summary>
        /// The whole value is upper-cased, including the prefix. For example, suffix "0a-1b-2c" is
        /// stored as prefix + "-0A-1B-2C". An empty suffix stores the prefix followed by a dash.
        /// </summary>
        public string MacAddress
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.MacAddress = (this.beginningMacAddress + "-" + value).ToUpperInvariant();
            }
        }

        /// <summary>
        /// The same selection sets both BaudRate and KtIpLoopSpeed, and a null selection sets both
        /// to -1.
        /// </summary>
        public NComboBoxItem ControllerLoopBaudRateSelectedItem
        {
            get { return this.GetProperty<NComboBoxItem>(); }
            set
            {
                this.SetProperty(value);
                if (value == null)
                {
                    this.ConnectionModel.BaudRate = -1;
                    this.ConnectionModel.KtIpLoopSpeed = -1;
                    return;
                }

                this.ConnectionModel.BaudRate = (int)value.Tag;
                this.ConnectionModel.KtIpLoopSpeed = (int)value.Tag;
            }
        }

        /// <summary>
        /// True selects ATP and false selects OC, written to both protocol fields so they always
        /// match.
        /// </summary>
        public bool? ProtocolChecked
        {
            get { return this.GetProperty<bool?>(); }
            set
            {
                this.SetProperty(value);
                if (value.Value)
                {
                    this.ConnectionModel.Protocol = Protocols.ATP;
                    this.ConnectionModel.KtipCommType = Protocols.ATP;
                }
                else
                {
                    this.ConnectionModel.Protocol = Protocols.OC;
                    this.ConnectionModel.KtipCommType = Protocols.OC;
                }
            }
        }

        /// <summary>
        /// Same parsing rule as CommunicationPort: text that is not numeric never reaches IpPort.
        /// </summary>
        public string Port
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                if (int.TryParse(value, out int intValue))
                {
                    this.ConnectionModel.IpPort = value.ToNullableInt32();
                }
            }
        }

        /// <summary>
        /// Unchecking switches to DHCP and resets the four address fields through their setters, so
        /// the record loses the typed addresses. Checking it again does not restore them.
        /// </summary>
        public bool? IpConfigurationChecked
        {
            get { return this.GetProperty<bool?>(); }
            set
            {
                this.SetProperty(value);
                if (value.Value)
                {
                    this.ConnectionModel.AddressType = IpAddressType.StaticIp;
                }
                else
                {
                    this.ConnectionModel.AddressType = IpAddressType.DhcpAutoIp;
                    this.IpAddress = defaultIpAddress;
                    this.SubnetMask = defaultSubnetMask;
                    this.GatewayRouter = defaultIpAddress;
                    this.CorporateDomainNameServer = defaultIpAddress;
                }
            }
        }

        public string IpAddress
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.IpAddress = value;
            }
        }

        public string SubnetMask
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.SubnetMask = value;
            }
        }

        public string GatewayRouter
        {
            get { return this.GetProperty<string>(); }
            set
            {
                this.SetProperty(value);
                this.ConnectionModel.GatewayRouter = value;
            }
        }

        public string CorporateDomainNameServer
        {
            get { return this.GetProperty<string>(); }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    value = value.Replace(" ", String.Empty);  //cannot put spaces in IP addrress  
                }                
                this.SetProperty(value);
                this.ConnectionModel.CorporateDomainNameServer = value;
            }
        }

        /// <summary>
        /// Filled by GetConnectionInformationLabelNames and sent back by SaveAdditionalInformation.
        /// </summary>
        public List<ConnectionInfoLabelModel> ConnectionInfoLabelModelList { get; set; }

        public async Task GetConnectionInformationLabelNames(CancellationToken cancellationToken)
        {
            // Replaces the whole list with a fresh copy on every call. Any unsaved label edits in
            // the old list are dropped.
            ConnectionInfoLabelModelList = (await this.ApplicationContext.ConnectionService.GetConnectionInfoLabelsAsync(cancellationToken)).ToList();

        }

        #endregion [public properties]

        #region [private methods]

        /// <summary>
        /// A null DomainNameChecked counts as unchecked. The required flag and the error message
        /// visibility always change together.
        /// </summary>
        private void SetDomainState()
        {
            if (this.DomainNameChecked ?? false)
            {
                this.DomainNameRequired = true;
                this.DomainErrorMessageContainerVisibility = ENVisibility.Visible;
            }
            else
            {
                this.DomainErrorMessageContainerVisibility = ENVisibility.Collapsed;
                this.DomainNameRequired = false;
            }
        }

        #endregion [private methods]

        /// <summary>
        /// PIV-1497 Get a list of ports on a serial device
        /// </summary>
        public async Task LoadSerialDeviceList(CancellationToken cancellationToken)
        {
            // Uses the record's GatewayId at the time of the call, which is -1 after the gateway
            // selection is cleared.
            SerialDeviceList = (await this.ApplicationContext.ComponentService.GetSerialDeviceListAsync(ConnectionModel.GatewayId, cancellationToken)).ToList();
        }
    }
}
