/*
 * Holds the settings of one connection as a flat set of properties. Each property reads and writes
 * through the GetProperty and SetProperty members inherited from DataComponentModel rather than
 * through fields of its own. Getters come in three kinds: plain typed reads, reads that hand
 * GetProperty a lambda producing a fallback value, and one read that hands it a ready value. Every
 * setter passes the incoming value straight to SetProperty with no checks, so no range or format
 * rule for these settings is enforced in this class. Component is the one member that touches no
 * stored state.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    using System.Collections.Generic;

    using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

    /// <summary>
    /// Declares no fields and no constructor, so all state it exposes lives in whatever store
    /// DataComponentModel keeps, apart from the constant Component value. Any copying, change
    /// tracking or serialization of a connection therefore happens in the base class, not here.
    /// </summary>
    public class ConnectionModel : DataComponentModel, IConnectionModel
    {
        /// <summary>
        /// Non-nullable int, unlike ParentId, so a read can never yield null. What an unset value
        /// reads as is left to GetProperty&lt;int&gt;(). Neither accessor passes a property key, so
        /// the stored slot each one reaches is chosen inside DataComponentModel, not in this class.
        /// </summary>
        public int GatewayId
        {
            get
            {
                return this.GetProperty<int>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nullable, so callers must handle null as a separate case from any numeric id. The setter
        /// stores null just as readily as a number.
        /// </summary>
        public int? ParentId
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The lambda returning IpAddressType.DHCP is the fallback handed to GetProperty for this
        /// non-nullable enum. Because it is a lambda, its body runs only if GetProperty invokes it.
        /// </summary>
        public IpAddressType AddressType
        {
            get
            {
                return this.GetProperty(() => IpAddressType.DHCP);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Typed bool? rather than bool, so three states can be stored: true, false and null. No
        /// fallback is supplied; EnableMac is the only bool? in this class that has one.
        /// </summary>
        public bool? AfterReceptionStayOnLineFor
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The fallback is 115200. The (int?) cast makes the lambda return int?, so the type
        /// argument inferred for GetProperty matches the nullable property rather than being int.
        /// The same cast pattern is used by every nullable numeric fallback below.
        /// </summary>
        public int? BaudRate
        {
            get
            {
                return this.GetProperty(() => (int?)115200);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Plain string read with no fallback, so an unset value is whatever
        /// GetProperty&lt;string&gt;() yields. It is not assumed to be an empty string.
        /// </summary>
        public string BillingZipId
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback, unlike the delay properties further down. An unset timeout reads as
        /// whatever GetProperty&lt;int?&gt;() yields, which may be null, and callers must handle
        /// that.
        /// </summary>
        public int? CallbackTimeout
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nullable enum with no fallback, so null is a possible reading alongside any Callbacks
        /// member.
        /// </summary>
        public Callbacks? CallbackForConnection
        {
            get
            {
                return this.GetProperty<Callbacks?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Independent nullable flag. Nothing here links it to CallImmediatelyWhenSlaveFailure or
        /// to any buffer state, so setting one leaves the other untouched.
        /// </summary>
        public bool? CallImmediatelyWhenbuffer70Full
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? CallImmediatelyWhenSlaveFailure
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Non-nullable like GatewayId, so a read never returns null even when nothing was set.
        /// </summary>
        public int SiteId
        {
            get
            {
                return this.GetProperty<int>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Comment
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Unlike the other defaulted properties, this getter passes ConnectionType.Kt400Ip
        /// directly, with an explicit type argument, instead of a lambda. The fallback is therefore
        /// an already-evaluated value, which for an enum constant costs nothing extra.
        /// </summary>
        public ConnectionType ConnectionType
        {
            get
            {
                return this.GetProperty<ConnectionType>(ConnectionType.Kt400Ip);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nothing here creates the collection and no fallback is given. Callers should not assume
        /// an empty collection exists before one has been set. The count kept in
        /// NumberOfControllers is stored separately and is not derived from this collection.
        /// </summary>
        public ICollection<ControllerItemModel> Controllers
        {
            get
            {
                return this.GetProperty<ICollection<ControllerItemModel>>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 10, supplied lazily through the lambda like the other numeric fallbacks.
        /// </summary>
        public int? ControllerFailureTimer
        {
            get
            {
                return this.GetProperty(() => (int?)10);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string CorporateDomainName
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string CorporateDomainNameServer
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string CorporateIpAddress
        {
            get
            {
                return this.GetProperty(() => "0.0.0.0");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nullable flag with no fallback; null, false and true are all storable.
        /// </summary>
        public bool? Define
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 30, the same value as DelayDcdOnReceiveCall and MaximumDelayForSynchronization.
        /// The three are stored separately, so changing one leaves the others at their own value.
        /// </summary>
        public int? DelayBeforePickupLine
        {
            get
            {
                return this.GetProperty(() => (int?)30);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 4. No unit is stated anywhere in this class, so any conversion to time happens
        /// in whatever code consumes the value.
        /// </summary>
        public int? DelayBeforeCallback
        {
            get
            {
                return this.GetProperty(() => (int?)4);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 150, shared with DelayBetweenSynchronizationBytes. Each keeps its own stored
        /// slot.
        /// </summary>
        public int? DelayBeforeSendInitString
        {
            get
            {
                return this.GetProperty(() => (int?)150);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 150. It has no link to DelayOfFirstSynchronizationByte, whose fallback is 8.
        /// </summary>
        public int? DelayBetweenSynchronizationBytes
        {
            get
            {
                return this.GetProperty(() => (int?)150);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 50. It is the only delay property in this class with that value, and it differs
        /// from DelayDcdOnReceiveCall's 30.
        /// </summary>
        public int? DelayDcdOnDial
        {
            get
            {
                return this.GetProperty(() => (int?)50);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 30, independent of DelayDcdOnDial even though the two names pair up.
        /// </summary>
        public int? DelayDcdOnReceiveCall
        {
            get
            {
                return this.GetProperty(() => (int?)30);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 250, shared with DelayForWaitingResponse.
        /// </summary>
        public int? DelayDtrLow
        {
            get
            {
                return this.GetProperty(() => (int?)250);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 10. The number of retries is held separately in ModemRetryDialCount, which has
        /// no fallback.
        /// </summary>
        public int? DelayforRetryDial
        {
            get
            {
                return this.GetProperty(() => (int?)10);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 250, matching DelayDtrLow but stored on its own.
        /// </summary>
        public int? DelayForWaitingResponse
        {
            get
            {
                return this.GetProperty(() => (int?)250);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 8, matching DelayReceiveCall.
        /// </summary>
        public int? DelayOfFirstSynchronizationByte
        {
            get
            {
                return this.GetProperty(() => (int?)8);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 8, matching DelayOfFirstSynchronizationByte but stored on its own.
        /// </summary>
        public int? DelayReceiveCall
        {
            get
            {
                return this.GetProperty(() => (int?)8);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The only Delay-prefixed property with no fallback, so an unset value reads as whatever
        /// GetProperty&lt;int?&gt;() yields rather than a number.
        /// </summary>
        public int? DelaySendMessage
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 180, the largest numeric fallback among the delay and timing properties in this
        /// class.
        /// </summary>
        public int? DisconnectLineAfter
        {
            get
            {
                return this.GetProperty(() => (int?)180);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string DomainName
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The only bool? property with a fallback: an unset value reads as true, not null. Code
        /// that treats null as false would see true here when nothing was set.
        /// </summary>
        public bool? EnableMac
        {
            get
            {
                return this.GetProperty(() => (bool?)true);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback, unlike EnableMac, so the unset reading is whatever
        /// GetProperty&lt;bool?&gt;() yields.
        /// </summary>
        public bool? EnableWeb
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Stored and returned through the same GetProperty and SetProperty path as every other
        /// string, with no transformation in this class.
        /// </summary>
        public string EncryptionKey
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 90. FailToReportDelay, just below, has none, so the two can read differently
        /// when both are unset.
        /// </summary>
        public int? FailToCallbackDelay
        {
            get
            {
                return this.GetProperty(() => (int?)90);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback, in contrast to FailToCallbackDelay.
        /// </summary>
        public int? FailToReportDelay
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Each Fk schedule value is an int? paired with a bool? AllowExtended flag. The pairs are
        /// plain independent properties, so setting the schedule does not set or clear its flag,
        /// and neither member of a pair has a fallback.
        /// </summary>
        public int? FkAutoConnectSchedule
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? FkAutoConnectScheduleAllowExtended
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Same int? schedule plus AllowExtended flag pattern as FkAutoConnectSchedule, stored
        /// independently.
        /// </summary>
        public int? FkAccelerateSchedule
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? FkAccelerateScheduleAllowExtended
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Same schedule and flag pairing; the spelling FkImmediatSchedule is the property name as
        /// it stands.
        /// </summary>
        public int? FkImmediatSchedule
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? FkImmediatScheduleAllowExtended
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Same pairing; no fallback on either member.
        /// </summary>
        public int? FkReportCallbackSchedule
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? FkReportCallbackScheduleAllowExtended
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Same pairing as the other Fk schedules.
        /// </summary>
        public int? FkUpdateConnectSchedule
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? FkUpdateConnectScheduleAllowExtended
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string GatewayRouter
        {
            get
            {
                return this.GetProperty(() => "0.0.0.0");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nullable int with no fallback.
        /// </summary>
        public int? Graphic
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The Gsi properties come as a bool? Use flag beside a string value, for the
        /// auto-discovered IP address, corporate IP address and corporate domain name. Nothing here
        /// makes the string depend on its flag, and none of them has a fallback.
        /// </summary>
        public bool? GsiUseAutoDiscoveredIpAddress
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string GsiAutoDiscoveredIpAddress
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The flag and GsiCorporateIpAddress are separate from UseCorporateIpAddress and
        /// CorporateIpAddress; setting one set does not affect the other.
        /// </summary>
        public bool? GsiUseCorporateIpAddress
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string GsiCorporateIpAddress
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Separate from UseCorporateDomainName and CorporateDomainName; each is stored on its own.
        /// </summary>
        public bool? GsiUseCorporateDomainName
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string GsiCorporateDomainName
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback, unlike PollingFrequency, which falls back to 1.
        /// </summary>
        public int? HeartBeatFrequency
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public int? IndirectAccess
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Info1 through Info20 are identical string properties with no fallback, differing only by
        /// name. Each maps to its own stored slot through the base class.
        /// </summary>
        public string Info1
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info2
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info3
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info4
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info5
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info6
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info7
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info8
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info9
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info10
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info11
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info12
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info13
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info14
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info15
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info16
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info17
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info18
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info19
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string Info20
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string IpAddress
        {
            get
            {
                return this.GetProperty(() => "0.0.0.0");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 18810. TerminalServerPort, by contrast, has no fallback.
        /// </summary>
        public int? IpPort
        {
            get
            {
                return this.GetProperty(() => (int?)18810);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 10, the same as ControllerFailureTimer and DelayforRetryDial, each stored
        /// separately.
        /// </summary>
        public int? IpTimeout
        {
            get
            {
                return this.GetProperty(() => (int?)10);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Uses the same Protocols enum as Protocol but is a separate property, so the two can hold
        /// different values.
        /// </summary>
        public Protocols? KtipCommType
        {
            get
            {
                return this.GetProperty<Protocols?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback is supplied.
        /// </summary>
        public int? KtIpLoopSpeed
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Non-nullable enum with no fallback, so what an unset value reads as is decided by
        /// GetProperty&lt;KTTypes&gt;(), not here.
        /// </summary>
        public KTTypes KtType
        {
            get
            {
                return this.GetProperty<KTTypes>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nullable enum with no fallback.
        /// </summary>
        public LineTypes? LineType
        {
            get
            {
                return this.GetProperty<LineTypes?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Falls back to "00-50-F9-00-00-00" when nothing is stored. The setter does not check the
        /// hyphenated format.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return this.GetProperty(() => "00-50-F9-00-00-00");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 30.
        /// </summary>
        public int? MaximumDelayForSynchronization
        {
            get
            {
                return this.GetProperty(() => (int?)30);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 3, unrelated to BaudRate's 115200. The two are separate properties, and nothing
        /// converts between them.
        /// </summary>
        public int? ModemBaudRate
        {
            get
            {
                return this.GetProperty(() => (int?)3);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Falls back to the string "0" rather than null, unlike the other modem strings, which
        /// have no fallback.
        /// </summary>
        public string ModemBrand
        {
            get
            {
                return this.GetProperty(() => "0");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string ModemDialoutPrefix
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string ModemInitString
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string ModemPhoneNumber
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback. ModemRingCount, just below, falls back to 1.
        /// </summary>
        public int? ModemRetryDialCount
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 1.
        /// </summary>
        public int? ModemRingCount
        {
            get
            {
                return this.GetProperty(() => (int?)1);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 0. Kept separately from Controllers, so nothing here keeps it equal to that
        /// collection's size.
        /// </summary>
        public int? NumberOfControllers
        {
            get
            {
                return this.GetProperty(() => (int?)0);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 20. PollDelay2 falls back to 80 and PollDelay3 to 100; each is stored
        /// independently.
        /// </summary>
        public int? PollDelay1
        {
            get
            {
                return this.GetProperty(() => (int?)20);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 80.
        /// </summary>
        public int? PollDelay2
        {
            get
            {
                return this.GetProperty(() => (int?)80);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 100.
        /// </summary>
        public int? PollDelay3
        {
            get
            {
                return this.GetProperty(() => (int?)100);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 1.
        /// </summary>
        public int? PollingFrequency
        {
            get
            {
                return this.GetProperty(() => (int?)1);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Primary and secondary host modem and name are four independent strings, none with a
        /// fallback.
        /// </summary>
        public string PrimaryHostModem
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string PrimaryName
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Separate from KtipCommType even though both are typed Protocols?.
        /// </summary>
        public Protocols? Protocol
        {
            get
            {
                return this.GetProperty<Protocols?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string PublicAddress
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string ReaderDriverName
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback.
        /// </summary>
        public int? RetryCount
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string SecondaryHostModem
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string SecondaryName
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Nullable with no fallback, so null is a possible reading.
        /// </summary>
        public int? SerialPort
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string SubnetMask
        {
            get
            {
                return this.GetProperty(() => "255.255.255.0");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Fallback 1.
        /// </summary>
        public int? ResponseTimeoutRatio
        {
            get
            {
                return this.GetProperty(() => (int?)1);
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string SiaCode
        {
            get
            {
                return this.GetProperty<string>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public string TerminalServerAddress
        {
            get
            {
                return this.GetProperty(() => "0.0.0.0");
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback, unlike IpPort's 18810.
        /// </summary>
        public int? TerminalServerPort
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public int? TimeZoneId
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Stored separately from the Gsi-prefixed flags of similar name.
        /// </summary>
        public bool? UseCorporateDomainName
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? UseCorporateIpAddress
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public bool? UseIpGatewayDefinition
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// The flag and WarningTimeout are independent properties; setting this one does not give
        /// WarningTimeout a value.
        /// </summary>
        public bool? UseWarningTimeout
        {
            get
            {
                return this.GetProperty<bool?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public int? VideoView
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// No fallback.
        /// </summary>
        public int? WaitingCallbackTimeout
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }

        public int? WarningTimeout
        {
            get
            {
                return this.GetProperty<int?>();
            }

            set
            {
                this.SetProperty(value);
            }
        }


        /// <summary>
        /// Returns the constant ComponentType.Connection and has no setter. It bypasses GetProperty
        /// entirely, so it cannot be changed through the base class store.
        /// </summary>
        public ComponentType Component
        {
            get { return ComponentType.Connection; }
        }
    }
}
