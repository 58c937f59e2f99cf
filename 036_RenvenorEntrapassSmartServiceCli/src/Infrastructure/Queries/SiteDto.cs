/*
 * Maps the Site XML element to and from a flat set of properties through XmlSerializer, on top of
 * whatever DataComponentDto contributes. Nearly every property is nullable and paired with a
 * public ShouldSerialize method that returns true only when the value is set. A caller can
 * therefore fill in just the fields it wants sent, and every unset field is left out of the XML.
 * GatewayID and KTType have no such method, and the Controllers list is governed by its array
 * attributes alone. IpAddress is an unserialized alias over IPAddress, so both names read and
 * write one value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The root is written as a bare Site element with no XML namespace. A document whose Site
    /// element sits in a namespace will not match this root when deserializing, and XmlSerializer
    /// rejects it as unexpected.
    /// </summary>
    [XmlRoot(ElementName = "Site", Namespace="", IsNullable=false)]
    [XmlType(AnonymousType = true)]
    public class SiteDto : DataComponentDto
    {
        /// <summary>
        /// GatewayID is a plain int with no ShouldSerialize companion, so it is written on every
        /// serialization. An unset value goes out as &lt;GatewayID&gt;0&lt;/GatewayID&gt;, and a
        /// Site read from XML that lacks the element also ends up with 0.
        /// </summary>
        [XmlElement(ElementName = "GatewayID")]
        public int GatewayID { get; set; }

        /// <summary>
        /// XmlSerializer looks for a public bool method named ShouldSerialize plus the property
        /// name and skips the element when it returns false. Paired with the method below, a null
        /// ParentId is dropped from the output entirely. A Site read without the element keeps
        /// ParentId null, so callers can tell a value that was not sent apart from an id of 0.
        /// </summary>
        [XmlElement(ElementName = "ParentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// This method must stay public and keep this exact name. If the property is renamed
        /// without renaming it, the serializer no longer finds it, and ParentId stops being gated
        /// by this null check.
        /// </summary>
        public bool ShouldSerializeParentId()
        {
            // Only null counts as unset: an id of 0 or a negative id is non-null, returns true and
            // is written.
            return ParentId != null;
        }

        /// <summary>
        /// For string properties, the check is on null only. An empty string passes and is written
        /// as an empty AddressType element, so clear a string field with null, not "", to keep it
        /// out of the output.
        /// </summary>
        [XmlElement(ElementName = "AddressType")]
        public string AddressType { get; set; }

        public bool ShouldSerializeAddressType()
        {
            return AddressType != null;
        }

        /// <summary>
        /// BooleanXmlSerializable is used here in place of bool. The companion method tests only
        /// for null, so any assigned value is written, including one that represents false.
        /// </summary>
        [XmlElement(ElementName = "AfterReceptionStayOnLineFor")]
        public BooleanXmlSerializable? AfterReceptionStayOnLineFor { get; set; }

        public bool ShouldSerializeAfterReceptionStayOnLineFor()
        {
            return AfterReceptionStayOnLineFor != null;
        }

        /// <summary>
        /// A BaudRate of 0 is non-null and goes out as &lt;BaudRate&gt;0&lt;/BaudRate&gt;. Only
        /// null omits it, and the same holds for every int? field below.
        /// </summary>
        [XmlElement(ElementName = "BaudRate")]
        public int? BaudRate { get; set; }

        public bool ShouldSerializeBaudRate()
        {
            return BaudRate != null;
        }

        [XmlElement(ElementName = "BillingZipId")]
        public string BillingZipId { get; set; }

        public bool ShouldSerializeBillingZipId()
        {
            return BillingZipId != null;
        }

        [XmlElement(ElementName = "CallbackTimeout")]
        public int? CallbackTimeout { get; set; }

        public bool ShouldSerializeCallbackTimeout()
        {
            return CallbackTimeout != null;
        }

        /// <summary>
        /// CallbackForConnection wraps the Callbacks enum in EnumSerializer and, like the plain
        /// nullable fields, stays out of the XML while it is null.
        /// </summary>
        [XmlElement(ElementName = "CallbackForConnection")]
        public EnumSerializer<Business.Models.Callbacks>? CallbackForConnection { get; set; }

        public bool ShouldSerializeCallbackForConnection()
        {
            return CallbackForConnection != null;
        }

        /// <summary>
        /// XmlSerializer matches element names case-sensitively. The exact spelling in ElementName,
        /// letter case included, is what must appear in the XML for the value to be read back.
        /// Changing it breaks round-tripping with documents that use the current name.
        /// </summary>
        [XmlElement(ElementName = "CallImmediatelyWhenbuffer70Full")]
        public BooleanXmlSerializable? CallImmediatelyWhenbuffer70Full { get; set; }

        public bool ShouldSerializeCallImmediatelyWhenbuffer70Full()
        {
            return CallImmediatelyWhenbuffer70Full != null;
        }

        [XmlElement(ElementName = "CallImmediatelyWhenSlaveFailure")]
        public BooleanXmlSerializable? CallImmediatelyWhenSlaveFailure { get; set; }

        public bool ShouldSerializeCallImmediatelyWhenSlaveFailure()
        {
            return CallImmediatelyWhenSlaveFailure != null;
        }

        [XmlElement(ElementName = "ClusterId")]
        public string ClusterId { get; set; }

        public bool ShouldSerializeClusterId()
        {
            return ClusterId != null;
        }

        [XmlElement(ElementName = "Comment")]
        public string Comment { get; set; }

        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        [XmlElement(ElementName = "ConnectionType")]
        public string ConnectionType { get; set; }

        public bool ShouldSerializeConnectionType()
        {
            return ConnectionType != null;
        }

        /// <summary>
        /// Controllers has no ShouldSerialize method. The XmlArray/XmlArrayItem pair writes one
        /// Controllers element and nests each ControllerItemDto inside it as a ControllerItem
        /// element. A non-null but empty list still produces an empty Controllers element, unlike
        /// the null-gated fields around it.
        /// </summary>
        [XmlArray(ElementName = "Controllers")]
        [XmlArrayItem(ElementName = "ControllerItem")]
        public List<ControllerItemDto> Controllers { get; set; }

        [XmlElement(ElementName = "ControllerFailureTimer")]
        public int? ControllerFailureTimer { get; set; }

        public bool ShouldSerializeControllerFailureTimer()
        {
            return ControllerFailureTimer != null;
        }

        [XmlElement(ElementName = "CorporateDomainName")]
        public string CorporateDomainName { get; set; }

        public bool ShouldSerializeCorporateDomainName()
        {
            return CorporateDomainName != null;
        }

        [XmlElement(ElementName = "CorporateDomainNameServer")]
        public string CorporateDomainNameServer { get; set; }

        public bool ShouldSerializeCorporateDomainNameServer()
        {
            return CorporateDomainNameServer != null;
        }

        [XmlElement(ElementName = "CorporateIpAddress")]
        public string CorporateIpAddress { get; set; }

        public bool ShouldSerializeCorporateIpAddress()
        {
            return CorporateIpAddress != null;
        }

        /// <summary>
        /// Define follows the same null-gated pattern. Only null suppresses the element, so
        /// assigning any BooleanXmlSerializable value makes it appear.
        /// </summary>
        [XmlElement(ElementName = "Define")]
        public BooleanXmlSerializable? Define { get; set; }

        public bool ShouldSerializeDefine()
        {
            return Define != null;
        }

        /// <summary>
        /// The class does no range check or unit conversion on this or the other Delay* values that
        /// follow. Whatever int a caller assigns, including a negative one, is written as-is.
        /// </summary>
        [XmlElement(ElementName = "DelayBeforePickupLine")]
        public int? DelayBeforePickupLine { get; set; }

        public bool ShouldSerializeDelayBeforePickupLine()
        {
            return DelayBeforePickupLine != null;
        }

        [XmlElement(ElementName = "DelayBeforeCallback")]
        public int? DelayBeforeCallback { get; set; }

        public bool ShouldSerializeDelayBeforeCallback()
        {
            return DelayBeforeCallback != null;
        }

        [XmlElement(ElementName = "DelayBeforeSendInitString")]
        public int? DelayBeforeSendInitString { get; set; }

        public bool ShouldSerializeDelayBeforeSendInitString()
        {
            return DelayBeforeSendInitString != null;
        }

        [XmlElement(ElementName = "DelayBetweenSynchronizationBytes")]
        public int? DelayBetweenSynchronizationBytes { get; set; }

        public bool ShouldSerializeDelayBetweenSynchronizationBytes()
        {
            return DelayBetweenSynchronizationBytes != null;
        }

        [XmlElement(ElementName = "DelayDcdOnDial")]
        public int? DelayDcdOnDial { get; set; }

        public bool ShouldSerializeDelayDcdOnDial()
        {
            return DelayDcdOnDial != null;
        }

        [XmlElement(ElementName = "DelayDcdOnReceiveCall")]
        public int? DelayDcdOnReceiveCall { get; set; }

        public bool ShouldSerializeDelayDcdOnReceiveCall()
        {
            return DelayDcdOnReceiveCall != null;
        }

        [XmlElement(ElementName = "DelayDtrLow")]
        public int? DelayDtrLow { get; set; }

        public bool ShouldSerializeDelayDtrLow()
        {
            return DelayDtrLow != null;
        }

        [XmlElement(ElementName = "DelayforRetryDial")]
        public int? DelayforRetryDial { get; set; }

        public bool ShouldSerializeDelayforRetryDial()
        {
            return DelayforRetryDial != null;
        }

        [XmlElement(ElementName = "DelayForWaitingResponse")]
        public int? DelayForWaitingResponse { get; set; }

        public bool ShouldSerializeDelayForWaitingResponse()
        {
            return DelayForWaitingResponse != null;
        }

        [XmlElement(ElementName = "DelayOfFirstSynchronizationByte")]
        public int? DelayOfFirstSynchronizationByte { get; set; }

        public bool ShouldSerializeDelayOfFirstSynchronizationByte()
        {
            return DelayOfFirstSynchronizationByte != null;
        }

        [XmlElement(ElementName = "DelayReceiveCall")]
        public int? DelayReceiveCall { get; set; }

        public bool ShouldSerializeDelayReceiveCall()
        {
            return DelayReceiveCall != null;
        }

        [XmlElement(ElementName = "DelaySendMessage")]
        public int? DelaySendMessage { get; set; }

        public bool ShouldSerializeDelaySendMessage()
        {
            return DelaySendMessage != null;
        }

        [XmlElement(ElementName = "DisconnectLineAfter")]
        public int? DisconnectLineAfter { get; set; }

        public bool ShouldSerializeDisconnectLineAfter()
        {
            return DisconnectLineAfter != null;
        }

        [XmlElement(ElementName = "DomainName")]
        public string DomainName { get; set; }

        public bool ShouldSerializeDomainName()
        {
            return DomainName != null;
        }

        [XmlElement(ElementName = "EnableMAC")]
        public BooleanXmlSerializable? EnableMAC { get; set; }

        public bool ShouldSerializeEnableMAC()
        {
            return EnableMAC != null;
        }

        [XmlElement(ElementName = "EnableWeb")]
        public BooleanXmlSerializable? EnableWeb { get; set; }

        public bool ShouldSerializeEnableWeb()
        {
            return EnableWeb != null;
        }

        /// <summary>
        /// When non-null, EncryptionKey is emitted as element text like any other string. Nothing
        /// in this class transforms the value before serialization.
        /// </summary>
        [XmlElement(ElementName = "EncryptionKey")]
        public string EncryptionKey { get; set; }

        public bool ShouldSerializeEncryptionKey()
        {
            return EncryptionKey != null;
        }

        [XmlElement(ElementName = "FailToCallbackDelay")]
        public int? FailToCallbackDelay { get; set; }

        public bool ShouldSerializeFailToCallbackDelay()
        {
            return FailToCallbackDelay != null;
        }

        [XmlElement(ElementName = "FailToReportDelay")]
        public int? FailToReportDelay { get; set; }

        public bool ShouldSerializeFailToReportDelay()
        {
            return FailToReportDelay != null;
        }

        /// <summary>
        /// Each Fk*Schedule int is followed by its own AllowExtended flag. The two are gated by
        /// separate methods, so one can be written without the other. For example, setting
        /// FkAutoConnectSchedule alone writes only that element.
        /// </summary>
        [XmlElement(ElementName = "FkAutoConnectSchedule")]
        public int? FkAutoConnectSchedule { get; set; }

        public bool ShouldSerializeFkAutoConnectSchedule()
        {
            return FkAutoConnectSchedule != null;
        }

        [XmlElement(ElementName = "FkAutoConnectScheduleAllowExtended")]
        public BooleanXmlSerializable? FkAutoConnectScheduleAllowExtended { get; set; }

        public bool ShouldSerializeFkAutoConnectScheduleAllowExtended()
        {
            return FkAutoConnectScheduleAllowExtended != null;
        }

        [XmlElement(ElementName = "FkAccelerateSchedule")]
        public int? FkAccelerateSchedule { get; set; }

        public bool ShouldSerializeFkAccelerateSchedule()
        {
            return FkAccelerateSchedule != null;
        }

        [XmlElement(ElementName = "FkAccelerateScheduleAllowExtended")]
        public BooleanXmlSerializable? FkAccelerateScheduleAllowExtended { get; set; }

        public bool ShouldSerializeFkAccelerateScheduleAllowExtended()
        {
            return FkAccelerateScheduleAllowExtended != null;
        }

        [XmlElement(ElementName = "FkImmediatSchedule")]
        public int? FkImmediatSchedule { get; set; }

        public bool ShouldSerializeFkImmediatSchedule()
        {
            return FkImmediatSchedule != null;
        }

        [XmlElement(ElementName = "FkImmediatScheduleAllowExtended")]
        public BooleanXmlSerializable? FkImmediatScheduleAllowExtended { get; set; }

        public bool ShouldSerializeFkImmediatScheduleAllowExtended()
        {
            return FkImmediatScheduleAllowExtended != null;
        }

        [XmlElement(ElementName = "FkReportCallbackSchedule")]
        public int? FkReportCallbackSchedule { get; set; }

        public bool ShouldSerializeFkReportCallbackSchedule()
        {
            return FkReportCallbackSchedule != null;
        }

        [XmlElement(ElementName = "FkReportCallbackScheduleAllowExtended")]  
        public BooleanXmlSerializable? FkReportCallbackScheduleAllowExtended { get; set; }

        public bool ShouldSerializeFkReportCallbackScheduleAllowExtended()
        {
            return FkReportCallbackScheduleAllowExtended != null;
        }

        [XmlElement(ElementName = "FkUpdateConnectSchedule")]
        public int? FkUpdateConnectSchedule { get; set; }

        public bool ShouldSerializeFkUpdateConnectSchedule()
        {
            return FkUpdateConnectSchedule != null;
        }

        [XmlElement(ElementName = "FkUpdateConnectScheduleAllowExtended")]
        public BooleanXmlSerializable? FkUpdateConnectScheduleAllowExtended { get; set; }

        public bool ShouldSerializeFkUpdateConnectScheduleAllowExtended()
        {
            return FkUpdateConnectScheduleAllowExtended != null;
        }

        [XmlElement(ElementName = "GatewayRouter")]
        public string GatewayRouter { get; set; }

        public bool ShouldSerializeGatewayRouter()
        {
            return GatewayRouter != null;
        }

        [XmlElement(ElementName = "Graphic")]
        public int? Graphic { get; set; }

        public bool ShouldSerializeGraphic()
        {
            return Graphic != null;
        }

        /// <summary>
        /// The C# property name (GsiUse...) differs in letter case from the element name
        /// (GSIUse...). ShouldSerialize methods must follow the property name, not the element
        /// name, which is why this companion is ShouldSerializeGsiUseAutoDiscoveredIpAddress. The
        /// GsiUse* fields are int?, and this class does not interpret their values.
        /// </summary>
        [XmlElement(ElementName = "GSIUseAutoDiscoveredIpAddress")]
        public int? GsiUseAutoDiscoveredIpAddress { get; set; }

        public bool ShouldSerializeGsiUseAutoDiscoveredIpAddress()
        {
            return GsiUseAutoDiscoveredIpAddress != null;
        }

        [XmlElement(ElementName = "GSIAutoDiscoveredIpAddress")]
        public string GsiAutoDiscoveredIpAddress { get; set; }

        public bool ShouldSerializeGsiAutoDiscoveredIpAddress()
        {
            return GsiAutoDiscoveredIpAddress != null;
        }

        [XmlElement(ElementName = "GSIUseCorporateIpAddress")]
        public int? GsiUseCorporateIpAddress { get; set; }

        public bool ShouldSerializeGsiUseCorporateIpAddress()
        {
            return GsiUseCorporateIpAddress != null;
        }

        [XmlElement(ElementName = "GSICorporateIpAddress")]
        public string GsiCorporateIpAddress { get; set; }

        public bool ShouldSerializeGsiCorporateIpAddress()
        {
            return GsiCorporateIpAddress != null;
        }

        [XmlElement(ElementName = "GSIUseCorporateDomainName")]
        public int? GsiUseCorporateDomainName { get; set; }

        public bool ShouldSerializeGsiUseCorporateDomainName()
        {
            return GsiUseCorporateDomainName != null;
        }

        [XmlElement(ElementName = "GSICorporateDomainName")]
        public string GsiCorporateDomainName { get; set; }

        public bool ShouldSerializeGsiCorporateDomainName()
        {
            return GsiCorporateDomainName != null;
        }

        [XmlElement(ElementName = "HeartBeatFrequency")]
        public int? HeartBeatFrequency { get; set; }

        public bool ShouldSerializeHeartBeatFrequency()
        {
            return HeartBeatFrequency != null;
        }

        [XmlElement(ElementName = "IndirectAccess")]
        public int? IndirectAccess { get; set; }

        public bool ShouldSerializeIndirectAccess()
        {
            return IndirectAccess != null;
        }

        /// <summary>
        /// Info1 through Info20 are twenty independent optional strings, each with its own null
        /// check. Setting only Info5 writes just that one element, with no placeholders for the
        /// other nineteen.
        /// </summary>
        [XmlElement(ElementName = "Info1")]
        public string Info1 { get; set; }

        public bool ShouldSerializeInfo1()
        {
            return Info1 != null;
        }

        [XmlElement(ElementName = "Info2")]
        public string Info2 { get; set; }

        public bool ShouldSerializeInfo2()
        {
            return Info2 != null;
        }

        [XmlElement(ElementName = "Info3")]
        public string Info3 { get; set; }

        public bool ShouldSerializeInfo3()
        {
            return Info3 != null;
        }

        [XmlElement(ElementName = "Info4")]
        public string Info4 { get; set; }

        public bool ShouldSerializeInfo4()
        {
            return Info4 != null;
        }

        [XmlElement(ElementName = "Info5")]
        public string Info5 { get; set; }

        public bool ShouldSerializeInfo5()
        {
            return Info5 != null;
        }

        [XmlElement(ElementName = "Info6")]
        public string Info6 { get; set; }

        public bool ShouldSerializeInfo6()
        {
            return Info6 != null;
        }

        [XmlElement(ElementName = "Info7")]
        public string Info7 { get; set; }

        public bool ShouldSerializeInfo7()
        {
            return Info7 != null;
        }

        [XmlElement(ElementName = "Info8")]
        public string Info8 { get; set; }

        public bool ShouldSerializeInfo8()
        {
            return Info8 != null;
        }

        [XmlElement(ElementName = "Info9")]
        public string Info9 { get; set; }

        public bool ShouldSerializeInfo9()
        {
            return Info9 != null;
        }

        [XmlElement(ElementName = "Info10")]
        public string Info10 { get; set; }

        public bool ShouldSerializeInfo10()
        {
            return Info10 != null;
        }

        [XmlElement(ElementName = "Info11")]
        public string Info11 { get; set; }

        public bool ShouldSerializeInfo11()
        {
            return Info11 != null;
        }

        [XmlElement(ElementName = "Info12")]
        public string Info12 { get; set; }

        public bool ShouldSerializeInfo12()
        {
            return Info12 != null;
        }

        [XmlElement(ElementName = "Info13")]
        public string Info13 { get; set; }

        public bool ShouldSerializeInfo13()
        {
            return Info13 != null;
        }

        [XmlElement(ElementName = "Info14")]
        public string Info14 { get; set; }

        public bool ShouldSerializeInfo14()
        {
            return Info14 != null;
        }

        [XmlElement(ElementName = "Info15")]
        public string Info15 { get; set; }

        public bool ShouldSerializeInfo15()
        {
            return Info15 != null;
        }

        [XmlElement(ElementName = "Info16")]
        public string Info16 { get; set; }

        public bool ShouldSerializeInfo16()
        {
            return Info16 != null;
        }

        [XmlElement(ElementName = "Info17")]
        public string Info17 { get; set; }

        public bool ShouldSerializeInfo17()
        {
            return Info17 != null;
        }

        [XmlElement(ElementName = "Info18")]
        public string Info18 { get; set; }

        public bool ShouldSerializeInfo18()
        {
            return Info18 != null;
        }

        [XmlElement(ElementName = "Info19")]
        public string Info19 { get; set; }

        public bool ShouldSerializeInfo19()
        {
            return Info19 != null;
        }

        [XmlElement(ElementName = "Info20")]
        public string Info20 { get; set; }

        public bool ShouldSerializeInfo20()
        {
            return Info20 != null;
        }

        /// <summary>
        /// The IpAddress property below reads and writes this same value and is marked XmlIgnore.
        /// The address therefore appears once in the XML, under IPAddress, whichever of the two
        /// names the caller used to set it.
        /// </summary>
        [XmlElement(ElementName = "IPAddress")]
        public string IPAddress { get; set; }

        public bool ShouldSerializeIPAddress()
        {
            return IPAddress != null;
        }

        /// <summary>
        /// The IPAddress element under the name the connection map uses.
        /// </summary>
        [XmlIgnore]
        public string IpAddress { get => IPAddress; set => IPAddress = value; }

        /// <summary>
        /// IPPort has its own null check, so it can be written with or without IPAddress. Nothing
        /// here requires the two to be set together.
        /// </summary>
        [XmlElement(ElementName = "IPPort")]
        public int? IPPort { get; set; }

        public bool ShouldSerializeIPPort()
        {
            return IPPort != null;
        }

        [XmlElement(ElementName = "IPTimeout")]
        public int? IPTimeout { get; set; }

        public bool ShouldSerializeIPTimeout()
        {
            return IPTimeout != null;
        }

        /// <summary>
        /// KtipCommType uses the same Protocols enum wrapper as Protocol further down. The two are
        /// separate elements with separate null checks, and setting one does not fill in the other.
        /// </summary>
        [XmlElement(ElementName = "KtipCommType")]
        public EnumSerializer<Business.Models.Protocols>? KtipCommType { get; set; }

        public bool ShouldSerializeKtipCommType()
        {
            return KtipCommType != null;
        }

        [XmlElement(ElementName = "KtIpLoopSpeed")]
        public int? KtIpLoopSpeed { get; set; }

        public bool ShouldSerializeKtIpLoopSpeed()
        {
            return KtIpLoopSpeed != null;
        }

        /// <summary>
        /// KTType has no ShouldSerialize companion. Unlike the LineType and KtipCommType wrappers
        /// around it, it is not skipped by any null check in this class.
        /// </summary>
        [XmlElement(ElementName = "KTType")]
        public EnumSerializer<Business.Models.KTTypes> KTType { get; set; }

        [XmlElement(ElementName = "LineType")]
        public EnumSerializer<Business.Models.LineTypes>? LineType { get; set; }

        public bool ShouldSerializeLineType()
        {
            return LineType != null;
        }

        [XmlElement(ElementName = "MACAddress")]
        public string MACAddress { get; set; }

        public bool ShouldSerializeMACAddress()
        {
            return MACAddress != null;
        }

        [XmlElement(ElementName = "MaximumDelayForSynchronization")]
        public int? MaximumDelayForSynchronization { get; set; }

        public bool ShouldSerializeMaximumDelayForSynchronization()
        {
            return MaximumDelayForSynchronization != null;
        }

        [XmlElement(ElementName = "ModemBaudRate")]
        public int? ModemBaudRate { get; set; }

        public bool ShouldSerializeModemBaudRate()
        {
            return ModemBaudRate != null;
        }

        [XmlElement(ElementName = "ModemBrand")]
        public string ModemBrand { get; set; }

        public bool ShouldSerializeModemBrand()
        {
            return ModemBrand != null;
        }

        [XmlElement(ElementName = "ModemDialoutPrefix")]
        public string ModemDialoutPrefix { get; set; }

        public bool ShouldSerializeModemDialoutPrefix()
        {
            return ModemDialoutPrefix != null;
        }

        [XmlElement(ElementName = "ModemInitString")]
        public string ModemInitString { get; set; }

        public bool ShouldSerializeModemInitString()
        {
            return ModemInitString != null;
        }

        [XmlElement(ElementName = "ModemPhoneNumber")]
        public string ModemPhoneNumber { get; set; }

        public bool ShouldSerializeModemPhoneNumber()
        {
            return ModemPhoneNumber != null;
        }

        [XmlElement(ElementName = "ModemRetryDialCount")]
        public int? ModemRetryDialCount { get; set; }

        public bool ShouldSerializeModemRetryDialCount()
        {
            return ModemRetryDialCount != null;
        }

        [XmlElement(ElementName = "ModemRingCount")]
        public int? ModemRingCount { get; set; }

        public bool ShouldSerializeModemRingCount()
        {
            return ModemRingCount != null;
        }

        /// <summary>
        /// NumberOfControllers is a separate nullable count. Nothing here ties it to
        /// Controllers.Count, so the written count and the number of ControllerItem elements can
        /// disagree.
        /// </summary>
        [XmlElement(ElementName = "NumberOfControllers")]
        public int? NumberOfControllers { get; set; }

        public bool ShouldSerializeNumberOfControllers()
        {
            return NumberOfControllers != null;
        }

        /// <summary>
        /// PollDelay1, PollDelay2 and PollDelay3 are gated independently. Setting only PollDelay2,
        /// for instance, writes that element alone.
        /// </summary>
        [XmlElement(ElementName = "PollDelay1")]
        public int? PollDelay1 { get; set; }

        public bool ShouldSerializePollDelay1()
        {
            return PollDelay1 != null;
        }

        [XmlElement(ElementName = "PollDelay2")]
        public int? PollDelay2 { get; set; }

        public bool ShouldSerializePollDelay2()
        {
            return PollDelay2 != null;
        }

        [XmlElement(ElementName = "PollDelay3")]
        public int? PollDelay3 { get; set; }

        public bool ShouldSerializePollDelay3()
        {
            return PollDelay3 != null;
        }

        [XmlElement(ElementName = "PollingFrequency")]
        public int? PollingFrequency { get; set; }

        public bool ShouldSerializePollingFrequency()
        {
            return PollingFrequency != null;
        }

        [XmlElement(ElementName = "PrimaryHostModem")]
        public string PrimaryHostModem { get; set; }

        public bool ShouldSerializePrimaryHostModem()
        {
            return PrimaryHostModem != null;
        }

        [XmlElement(ElementName = "PrimaryName")]
        public string PrimaryName { get; set; }

        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        /// <summary>
        /// Protocol shares its enum type with KtipCommType above but is read and written under its
        /// own element name.
        /// </summary>
        [XmlElement(ElementName = "Protocol")]
        public EnumSerializer<Business.Models.Protocols>? Protocol { get; set; }

        public bool ShouldSerializeProtocol()
        {
            return Protocol != null;
        }

        [XmlElement(ElementName = "PublicAddress")]
        public string PublicAddress { get; set; }

        public bool ShouldSerializePublicAddress()
        {
            return PublicAddress != null;
        }

        [XmlElement(ElementName = "ReaderDriverName")]
        public string ReaderDriverName { get; set; }

        public bool ShouldSerializeReaderDriverName()
        {
            return ReaderDriverName != null;
        }

        /// <summary>
        /// A RetryCount of 0 is written like any other non-null value, and no bound is applied
        /// here.
        /// </summary>
        [XmlElement(ElementName = "RetryCount")]
        public int? RetryCount { get; set; }

        public bool ShouldSerializeRetryCount()
        {
            return RetryCount != null;
        }

        [XmlElement(ElementName = "SecondaryHostModem")]
        public string SecondaryHostModem { get; set; }

        public bool ShouldSerializeSecondaryHostModem()
        {
            return SecondaryHostModem != null;
        }

        [XmlElement(ElementName = "SecondaryName")]
        public string SecondaryName { get; set; }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        [XmlElement(ElementName = "SerialPort")]
        public int? SerialPort { get; set; }

        public bool ShouldSerializeSerialPort()
        {
            return SerialPort != null;
        }

        [XmlElement(ElementName = "SubnetMask")]
        public string SubnetMask { get; set; }

        public bool ShouldSerializeSubnetMask()
        {
            return SubnetMask != null;
        }

        [XmlElement(ElementName = "ResponseTimeoutRatio")]
        public int? ResponseTimeoutRatio { get; set; }

        public bool ShouldSerializeResponseTimeoutRatio()
        {
            return ResponseTimeoutRatio != null;
        }

        /// <summary>
        /// SIACode is an optional string like the others. An empty value is still written, and only
        /// null leaves it out.
        /// </summary>
        [XmlElement(ElementName = "SIACode")]
        public string SIACode { get; set; }

        public bool ShouldSerializeSIACode()
        {
            return SIACode != null;
        }

        [XmlElement(ElementName = "TerminalServerAddress")]
        public string TerminalServerAddress { get; set; }

        public bool ShouldSerializeTerminalServerAddress()
        {
            return TerminalServerAddress != null;
        }

        [XmlElement(ElementName = "TerminalServerPort")]
        public int? TerminalServerPort { get; set; }

        public bool ShouldSerializeTerminalServerPort()
        {
            return TerminalServerPort != null;
        }

        [XmlElement(ElementName = "TimeZone")]
        public string TimeZone { get; set; }

        public bool ShouldSerializeTimeZone()
        {
            return TimeZone != null;
        }

        /// <summary>
        /// UseCorporateDomainName and UseCorporateIpAddress are BooleanXmlSerializable flags. They
        /// are distinct from the int-typed GsiUseCorporate* elements above and from
        /// CorporateDomainName and CorporateIpAddress. This class keeps no link between a flag and
        /// the value it names.
        /// </summary>
        [XmlElement(ElementName = "UseCorporateDomainName")]
        public BooleanXmlSerializable? UseCorporateDomainName { get; set; }

        public bool ShouldSerializeUseCorporateDomainName()
        {
            return UseCorporateDomainName != null;
        }

        [XmlElement(ElementName = "UseCorporateIpAddress")]
        public BooleanXmlSerializable? UseCorporateIpAddress { get; set; }

        public bool ShouldSerializeUseCorporateIpAddress()
        {
            return UseCorporateIpAddress != null;
        }

        [XmlElement(ElementName = "UseIPGatewayDefinition")]
        public BooleanXmlSerializable? UseIPGatewayDefinition { get; set; }

        public bool ShouldSerializeUseIPGatewayDefinition()
        {
            return UseIPGatewayDefinition != null;
        }

        /// <summary>
        /// UseWarningTimeout and WarningTimeout are gated separately. A flag can go out without a
        /// timeout value, and a timeout can go out without the flag.
        /// </summary>
        [XmlElement(ElementName = "UseWarningTimeout")]
        public BooleanXmlSerializable? UseWarningTimeout { get; set; }

        public bool ShouldSerializeUseWarningTimeout()
        {
            return UseWarningTimeout != null;
        }

        [XmlElement(ElementName = "VideoView")]
        public int? VideoView { get; set; }

        public bool ShouldSerializeVideoView()
        {
            return VideoView != null;
        }

        /// <summary>
        /// WaitingCallbackTimeout is independent of CallbackTimeout and DelayBeforeCallback. Each
        /// has its own element and its own null check.
        /// </summary>
        [XmlElement(ElementName = "WaitingCallbackTimeout")]
        public int? WaitingCallbackTimeout { get; set; }

        public bool ShouldSerializeWaitingCallbackTimeout()
        {
            return WaitingCallbackTimeout != null;
        }

        /// <summary>
        /// WarningTimeout is the last element mapped here. When deserializing, XmlSerializer does
        /// not store an element in the Site XML that matches none of these names or the inherited
        /// members, and the remaining properties keep their defaults.
        /// </summary>
        [XmlElement(ElementName = "WarningTimeout")]
        public int? WarningTimeout { get; set; }

        public bool ShouldSerializeWarningTimeout()
        {
            return WarningTimeout != null;
        }
    }
}
