/*
 * Models the full KTES record exchanged as XML: ids, names, relay links and alarm priorities,
 * schedules, display delays, 32 message slots, 26 pager event ids, talk timings, user rights and
 * Wiegand settings. Almost every property is a nullable value or a string, and each of these has a
 * public ShouldSerialize method that XmlSerializer calls while writing, so only the values a
 * caller has set appear in the output. TelRegionalSetting and TenantOption have no such method and
 * no Nullable wrapper and are always written. AddKTESCommandQuery sends this type as its body and
 * GetKTESByIDCommandQuery reads it back.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System;
    using System.Xml.Serialization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;

    /// <summary>
    /// Root element KTES, in no namespace; reading a document whose root has another name makes
    /// XmlSerializer throw. Example: a KTESDto with only PrimaryName set and RingNumber set to 0 is
    /// written with PrimaryName, a RingNumber of 0, TelRegionalSetting and TenantOption among this
    /// class's own elements, and every other property here is skipped.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("KTES", Namespace="", IsNullable=false)]
    public class KTESDto : DataComponentDto
    {
        /// <summary>
        ///     SiteID
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SiteID")]
        public System.Nullable<int> SiteID { get; set; }
        /// <summary>
        ///     ParentId
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ParentId")]
        public System.Nullable<int> ParentId { get; set; }
        /// <summary>
        ///     FirmwareVersion
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FirmwareVersion")]
        public string FirmwareVersion { get; set; }
        /// <summary>
        ///     BackLightDelay
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BackLightDelay")]
        public System.Nullable<int> BackLightDelay { get; set; }
        /// <summary>
        ///     CardNumberPostalLockActive
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CardNumberPostalLockActive")]
        public string CardNumberPostalLockActive { get; set; }
        /// <summary>
        ///     Comment
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Comment")]
        public string Comment { get; set; }
        /// <summary>
        ///     CtRelayACPower
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayACPower")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayACPower { get; set; }
        /// <summary>
        ///     CtRelayBufferFull
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayBufferFull")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayBufferFull { get; set; }
        /// <summary>
        ///     CtRelayCtrlOtherDefect
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayCtrlOtherDefect")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayCtrlOtherDefect { get; set; }
        /// <summary>
        ///     CtRelayHeaterKitActive
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayHeaterKitActive")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayHeaterKitActive { get; set; }
        /// <summary>
        ///     CtRelayLockPowerDefect
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayLockPowerDefect")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayLockPowerDefect { get; set; }
        /// <summary>
        ///     CtRelayLowBattery
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayLowBattery")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayLowBattery { get; set; }
        /// <summary>
        ///     CtRelayPostalLock
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayPostalLock")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayPostalLock { get; set; }
        /// <summary>
        ///     CtRelayTamperAlarm
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CtRelayTamperAlarm")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> CtRelayTamperAlarm { get; set; }
        /// <summary>
        ///     CustomLanguage
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CustomLanguage")]
        public string CustomLanguage { get; set; }
        /// <summary>
        ///     DefaultLanguage
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DefaultLanguage")]
        public System.Nullable<EnumSerializer<DefaultLanguage>> DefaultLanguage { get; set; }
        /// <summary>
        ///     Define
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Define")]
        public System.Nullable<BooleanXmlSerializable> Define { get; set; }
        /// <summary>
        ///     DisableController
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisableController")]
        public System.Nullable<BooleanXmlSerializable> DisableController { get; set; }
        /// <summary>
        ///     DisplayDelay11
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay11")]
        public System.Nullable<int> DisplayDelay11 { get; set; }
        /// <summary>
        ///     DisplayDelay12
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay12")]
        public System.Nullable<int> DisplayDelay12 { get; set; }
        /// <summary>
        ///     DisplayDelay13
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay13")]
        public System.Nullable<int> DisplayDelay13 { get; set; }
        /// <summary>
        ///     DisplayDelay14
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay14")]
        public System.Nullable<int> DisplayDelay14 { get; set; }
        /// <summary>
        ///     DisplayDelay21
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay21")]
        public System.Nullable<int> DisplayDelay21 { get; set; }
        /// <summary>
        ///     DisplayDelay22
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay22")]
        public System.Nullable<int> DisplayDelay22 { get; set; }
        /// <summary>
        ///     DisplayDelay23
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay23")]
        public System.Nullable<int> DisplayDelay23 { get; set; }
        /// <summary>
        ///     DisplayDelay24
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DisplayDelay24")]
        public System.Nullable<int> DisplayDelay24 { get; set; }
        /// <summary>
        ///     EnabledLanguages
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EnabledLanguages")]
        public System.Nullable<int> EnabledLanguages { get; set; }
        /// <summary>
        ///     ExtendedRingNumber
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExtendedRingNumber")]
        public System.Nullable<int> ExtendedRingNumber { get; set; }
        /// <summary>
        ///     FailsoftDelay
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FailsoftDelay")]
        public System.Nullable<int> FailsoftDelay { get; set; }
        /// <summary>
        ///     FindUserTimeoutDelay
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FindUserTimeoutDelay")]
        public System.Nullable<int> FindUserTimeoutDelay { get; set; }
        /// <summary>
        ///     FKACSchedule
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKACSchedule")]
        public System.Nullable<int> FKACSchedule { get; set; }
        /// <summary>
        ///     FKACScheduleAllowExtended
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKACScheduleAllowExtended")]
        public System.Nullable<BooleanXmlSerializable> FKACScheduleAllowExtended { get; set; }
        /// <summary>
        ///     FKCardPostalLockActive
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKCardPostalLockActive")]
        public System.Nullable<int> FKCardPostalLockActive { get; set; }
        /// <summary>
        ///     FKPostalLockContact
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKPostalLockContact")]
        public System.Nullable<int> FKPostalLockContact { get; set; }
        /// <summary>
        ///     FKPostalLockSchedule
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKPostalLockSchedule")]
        public System.Nullable<int> FKPostalLockSchedule { get; set; }
        /// <summary>
        ///     FKPostalLockScheduleAllowExtended
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKPostalLockScheduleAllowExtended")]
        public System.Nullable<BooleanXmlSerializable> FKPostalLockScheduleAllowExtended { get; set; }
        /// <summary>
        ///     FKRelayACPower
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayACPower")]
        public System.Nullable<int> FKRelayACPower { get; set; }
        /// <summary>
        ///     FKRelayBufferFull
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayBufferFull")]
        public System.Nullable<int> FKRelayBufferFull { get; set; }
        /// <summary>
        ///     FKRelayCtrlOtherDefect
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayCtrlOtherDefect")]
        public System.Nullable<int> FKRelayCtrlOtherDefect { get; set; }
        /// <summary>
        ///     FKRelayHeaterKitActive
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayHeaterKitActive")]
        public System.Nullable<int> FKRelayHeaterKitActive { get; set; }
        /// <summary>
        ///     FKRelayLockPowerDefect
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayLockPowerDefect")]
        public System.Nullable<int> FKRelayLockPowerDefect { get; set; }
        /// <summary>
        ///     FKRelayLowBattery
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayLowBattery")]
        public System.Nullable<int> FKRelayLowBattery { get; set; }
        /// <summary>
        ///     FKRelayPostalLock
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayPostalLock")]
        public System.Nullable<int> FKRelayPostalLock { get; set; }
        /// <summary>
        ///     FKRelayTamperAlarm
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKRelayTamperAlarm")]
        public System.Nullable<int> FKRelayTamperAlarm { get; set; }
        /// <summary>
        ///     FKSchedulePagerCall
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKSchedulePagerCall")]
        public System.Nullable<int> FKSchedulePagerCall { get; set; }
        /// <summary>
        ///     FKSchedulePagerCallAllowExtended
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKSchedulePagerCallAllowExtended")]
        public System.Nullable<BooleanXmlSerializable> FKSchedulePagerCallAllowExtended { get; set; }
        /// <summary>
        ///     FKTamperSchedule
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKTamperSchedule")]
        public System.Nullable<int> FKTamperSchedule { get; set; }
        /// <summary>
        ///     FKTamperScheduleAllowExtended
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKTamperScheduleAllowExtended")]
        public System.Nullable<BooleanXmlSerializable> FKTamperScheduleAllowExtended { get; set; }
        /// <summary>
        ///     FKTenantGroup
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FKTenantGroup")]
        public System.Nullable<int> FKTenantGroup { get; set; }
        /// <summary>
        ///     Graphic
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Graphic")]
        public System.Nullable<int> Graphic { get; set; }
        /// <summary>
        ///     HidePINNumber
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("HidePINNumber")]
        public System.Nullable<BooleanXmlSerializable> HidePINNumber { get; set; }
        /// <summary>
        ///     KeyAccDeniedByTenant
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyAccDeniedByTenant")]
        public string KeyAccDeniedByTenant { get; set; }
        /// <summary>
        ///     KeyAccGrantedByTenant
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyAccGrantedByTenant")]
        public string KeyAccGrantedByTenant { get; set; }
        /// <summary>
        ///     KeyAuxRelayByTenant
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyAuxRelayByTenant")]
        public string KeyAuxRelayByTenant { get; set; }
        /// <summary>
        ///     LineMonitoring
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LineMonitoring")]
        public System.Nullable<BooleanXmlSerializable> LineMonitoring { get; set; }
        /// <summary>
        ///     LineType
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LineType")]
        public System.Nullable<EnumSerializer<LineTypes>> LineType { get; set; }
        /// <summary>
        ///     NextCharacterDelay
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NextCharacterDelay")]
        public System.Nullable<int> NextCharacterDelay { get; set; }
        /// <summary>
        ///     NoExtendedSchedule
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NoExtendedSchedule")]
        public System.Nullable<BooleanXmlSerializable> NoExtendedSchedule { get; set; }
        /// <summary>
        ///     Message111
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message111")]
        public string Message111 { get; set; }
        /// <summary>
        ///     Message112
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message112")]
        public string Message112 { get; set; }
        /// <summary>
        ///     Message113
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message113")]
        public string Message113 { get; set; }
        /// <summary>
        ///     Message114
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message114")]
        public string Message114 { get; set; }
        /// <summary>
        ///     Message121
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message121")]
        public string Message121 { get; set; }
        /// <summary>
        ///     Message122
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message122")]
        public string Message122 { get; set; }
        /// <summary>
        ///     Message123
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message123")]
        public string Message123 { get; set; }
        /// <summary>
        ///     Message124
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message124")]
        public string Message124 { get; set; }
        /// <summary>
        ///     Message131
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message131")]
        public string Message131 { get; set; }
        /// <summary>
        ///     Message132
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message132")]
        public string Message132 { get; set; }
        /// <summary>
        ///     Message133
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message133")]
        public string Message133 { get; set; }
        /// <summary>
        ///     Message134
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message134")]
        public string Message134 { get; set; }
        /// <summary>
        ///     Message141
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message141")]
        public string Message141 { get; set; }
        /// <summary>
        ///     Message142
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message142")]
        public string Message142 { get; set; }
        /// <summary>
        ///     Message143
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message143")]
        public string Message143 { get; set; }
        /// <summary>
        ///     Message144
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message144")]
        public string Message144 { get; set; }
        /// <summary>
        ///     Message211
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message211")]
        public string Message211 { get; set; }
        /// <summary>
        ///     Message212
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message212")]
        public string Message212 { get; set; }
        /// <summary>
        ///     Message213
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message213")]
        public string Message213 { get; set; }
        /// <summary>
        ///     Message214
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message214")]
        public string Message214 { get; set; }
        /// <summary>
        ///     Message221
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message221")]
        public string Message221 { get; set; }
        /// <summary>
        ///     Message222
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message222")]
        public string Message222 { get; set; }
        /// <summary>
        ///     Message223
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message223")]
        public string Message223 { get; set; }
        /// <summary>
        ///     Message224
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message224")]
        public string Message224 { get; set; }
        /// <summary>
        ///     Message231
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message231")]
        public string Message231 { get; set; }
        /// <summary>
        ///     Message232
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message232")]
        public string Message232 { get; set; }
        /// <summary>
        ///     Message233
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message233")]
        public string Message233 { get; set; }
        /// <summary>
        ///     Message234
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message234")]
        public string Message234 { get; set; }
        /// <summary>
        ///     Message241
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message241")]
        public string Message241 { get; set; }
        /// <summary>
        ///     Message242
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message242")]
        public string Message242 { get; set; }
        /// <summary>
        ///     Message243
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message243")]
        public string Message243 { get; set; }
        /// <summary>
        ///     Message244
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Message244")]
        public string Message244 { get; set; }
        /// <summary>
        ///     MessageEnabled1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageEnabled1")]
        public System.Nullable<BooleanXmlSerializable> MessageEnabled1 { get; set; }
        /// <summary>
        ///     MessageEnabled2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageEnabled2")]
        public System.Nullable<BooleanXmlSerializable> MessageEnabled2 { get; set; }
        /// <summary>
        ///     MessageEnabled3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageEnabled3")]
        public System.Nullable<BooleanXmlSerializable> MessageEnabled3 { get; set; }
        /// <summary>
        ///     MessageEnabled4
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageEnabled4")]
        public System.Nullable<BooleanXmlSerializable> MessageEnabled4 { get; set; }
        /// <summary>
        ///     MessageLanguage1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageLanguage1")]
        public System.Nullable<EnumSerializer<KTESLanguages>> MessageLanguage1 { get; set; }
        /// <summary>
        ///     MessageLanguage2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageLanguage2")]
        public System.Nullable<EnumSerializer<KTESLanguages>> MessageLanguage2 { get; set; }
        /// <summary>
        ///     MessageLanguage3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageLanguage3")]
        public System.Nullable<EnumSerializer<KTESLanguages>> MessageLanguage3 { get; set; }
        /// <summary>
        ///     MessageLanguage4
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MessageLanguage4")]
        public System.Nullable<EnumSerializer<KTESLanguages>> MessageLanguage4 { get; set; }
        /// <summary>
        ///     PagerEventId1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId1")]
        public string PagerEventId1 { get; set; }
        /// <summary>
        ///     PagerEventId2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId2")]
        public string PagerEventId2 { get; set; }
        /// <summary>
        ///     PagerEventId3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId3")]
        public string PagerEventId3 { get; set; }
        /// <summary>
        ///     PagerEventId4
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId4")]
        public string PagerEventId4 { get; set; }
        /// <summary>
        ///     PagerEventId5
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId5")]
        public string PagerEventId5 { get; set; }
        /// <summary>
        ///     PagerEventId6
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId6")]
        public string PagerEventId6 { get; set; }
        /// <summary>
        ///     PagerEventId7
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId7")]
        public string PagerEventId7 { get; set; }
        /// <summary>
        ///     PagerEventId8
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId8")]
        public string PagerEventId8 { get; set; }
        /// <summary>
        ///     PagerEventId9
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId9")]
        public string PagerEventId9 { get; set; }
        /// <summary>
        ///     PagerEventId10
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId10")]
        public string PagerEventId10 { get; set; }
        /// <summary>
        ///     PagerEventId11
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId11")]
        public string PagerEventId11 { get; set; }
        /// <summary>
        ///     PagerEventId12
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId12")]
        public string PagerEventId12 { get; set; }
        /// <summary>
        ///     PagerEventId13
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId13")]
        public string PagerEventId13 { get; set; }
        /// <summary>
        ///     PagerEventId14
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId14")]
        public string PagerEventId14 { get; set; }
        /// <summary>
        ///     PagerEventId15
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId15")]
        public string PagerEventId15 { get; set; }
        /// <summary>
        ///     PagerEventId16
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId16")]
        public string PagerEventId16 { get; set; }
        /// <summary>
        ///     PagerEventId17
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId17")]
        public string PagerEventId17 { get; set; }
        /// <summary>
        ///     PagerEventId18
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId18")]
        public string PagerEventId18 { get; set; }
        /// <summary>
        ///     PagerEventId19
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId19")]
        public string PagerEventId19 { get; set; }
        /// <summary>
        ///     PagerEventId20
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId20")]
        public string PagerEventId20 { get; set; }
        /// <summary>
        ///     PagerEventId21
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId21")]
        public string PagerEventId21 { get; set; }
        /// <summary>
        ///     PagerEventId22
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId22")]
        public string PagerEventId22 { get; set; }
        /// <summary>
        ///     PagerEventId23
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId23")]
        public string PagerEventId23 { get; set; }
        /// <summary>
        ///     PagerEventId24
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId24")]
        public string PagerEventId24 { get; set; }
        /// <summary>
        ///     PagerEventId25
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId25")]
        public string PagerEventId25 { get; set; }
        /// <summary>
        ///     PagerEventId26
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerEventId26")]
        public string PagerEventId26 { get; set; }
        /// <summary>
        ///     PagerPhoneNumber
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerPhoneNumber")]
        public string PagerPhoneNumber { get; set; }
        /// <summary>
        ///     PagerReporting
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerReporting")]
        public System.Nullable<BooleanXmlSerializable> PagerReporting { get; set; }
        /// <summary>
        ///     PagerUnitId
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PagerUnitId")]
        public string PagerUnitId { get; set; }
        /// <summary>
        ///     PgRelayACPower
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayACPower")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayACPower { get; set; }
        /// <summary>
        ///     PgRelayBufferFull
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayBufferFull")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayBufferFull { get; set; }
        /// <summary>
        ///     PgRelayCtrlOtherDefect
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayCtrlOtherDefect")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayCtrlOtherDefect { get; set; }
        /// <summary>
        ///     PgRelayHeaterKitActive
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayHeaterKitActive")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayHeaterKitActive { get; set; }
        /// <summary>
        ///     PgRelayLockPowerDefect
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayLockPowerDefect")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayLockPowerDefect { get; set; }
        /// <summary>
        ///     PgRelayLowBattery
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayLowBattery")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayLowBattery { get; set; }
        /// <summary>
        ///     PgRelayPostalLock
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayPostalLock")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayPostalLock { get; set; }
        /// <summary>
        ///     PgRelayTamperAlarm
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PgRelayTamperAlarm")]
        public System.Nullable<EnumSerializer<AlarmPriorityCalls>> PgRelayTamperAlarm { get; set; }
        /// <summary>
        ///     PostalLockSelection
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PostalLockSelection")]
        public System.Nullable<EnumSerializer<PostalLockSelections>> PostalLockSelection { get; set; }
        /// <summary>
        ///     PrimaryName
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PrimaryName")]
        public string PrimaryName { get; set; }
        /// <summary>
        ///     ProgModeTimeoutDelay
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProgModeTimeoutDelay")]
        public System.Nullable<int> ProgModeTimeoutDelay { get; set; }
        /// <summary>
        ///     ProgPinTimeoutDelay
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProgPinTimeoutDelay")]
        public System.Nullable<int> ProgPinTimeoutDelay { get; set; }
        /// <summary>
        ///     ReaderDriverName
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReaderDriverName")]
        public string ReaderDriverName { get; set; }
        /// <summary>
        ///     ResistorType
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ResistorType")]
        public System.Nullable<EnumSerializer<InputResistorTypes>> ResistorType { get; set; }
        /// <summary>
        ///     RingNumber
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RingNumber")]
        public System.Nullable<int> RingNumber { get; set; }
        /// <summary>
        ///     SecondaryName
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SecondaryName")]
        public string SecondaryName { get; set; }
        /// <summary>
        ///     SerialNumber
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SerialNumber")]
        public string SerialNumber { get; set; }
        /// <summary>
        ///     SIACode
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SIACode")]
        public string SIACode { get; set; }
        /// <summary>
        ///     TalkExtendedTime
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TalkExtendedTime")]
        public System.Nullable<int> TalkExtendedTime { get; set; }
        /// <summary>
        ///     TalkRemainWarningTime
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TalkRemainWarningTime")]
        public System.Nullable<int> TalkRemainWarningTime { get; set; }
        /// <summary>
        ///     TalkTime
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TalkTime")]
        public System.Nullable<int> TalkTime { get; set; }
        /// <summary>
        ///     TelRegionalSetting
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TelRegionalSetting")]
        public EnumSerializer<RegionalSettings> TelRegionalSetting { get; set; }
        /// <summary>
        ///     TenantOption
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TenantOption")]
        public EnumSerializer<TenantOption> TenantOption { get; set; }
        /// <summary>
        ///     TimeBase
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TimeBase")]
        public System.Nullable<EnumSerializer<TimeBase>> TimeBase { get; set; }
        /// <summary>
        ///     UseAllTenantsFromList
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UseAllTenantsFromList")]
        public System.Nullable<BooleanXmlSerializable> UseAllTenantsFromList { get; set; }
        /// <summary>
        ///     UserRight1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserRight1")]
        public System.Nullable<int> UserRight1 { get; set; }
        /// <summary>
        ///     UserRight2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserRight2")]
        public System.Nullable<int> UserRight2 { get; set; }
        /// <summary>
        ///     UserRight3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserRight3")]
        public System.Nullable<int> UserRight3 { get; set; }
        /// <summary>
        ///     UserRight4
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserRight4")]
        public System.Nullable<int> UserRight4 { get; set; }
        /// <summary>
        ///     VideoView
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VideoView")]
        public System.Nullable<int> VideoView { get; set; }
        /// <summary>
        ///     WiegandDisplayFormat
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("WiegandDisplayFormat")]
        public System.Nullable<EnumSerializer<WiegandFormat>> WiegandDisplayFormat { get; set; }
        /// <summary>
        ///     WiegandInterfaceEnabled
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("WiegandInterfaceEnabled")]
        public System.Nullable<BooleanXmlSerializable> WiegandInterfaceEnabled { get; set; }
        /// <summary>
        ///     WiegandOutputFormat
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("WiegandOutputFormat")]
        public System.Nullable<int> WiegandOutputFormat { get; set; }

        /// <summary>
        /// XmlSerializer pairs this method with SiteID purely by name, ShouldSerialize followed by
        /// the property name, and needs it public and returning bool. If SiteID is renamed without
        /// renaming the method, the property loses its gate and a null SiteID is written as a nil
        /// element instead of being left out.
        /// </summary>
        public bool ShouldSerializeSiteID()
        {
            // HasValue rather than a comparison with 0, so a SiteID of 0 is still sent and only an
            // unassigned one is left out.
            return SiteID.HasValue;
        }

        /// <summary>
        /// Same HasValue test as SiteID; the two ids are gated independently, so either can be sent
        /// without the other.
        /// </summary>
        public bool ShouldSerializeParentId()
        {
            return ParentId.HasValue;
        }

        /// <summary>
        /// Reference-type properties use a null test instead of HasValue; the rule is the same, and
        /// only the form of the unset value differs.
        /// </summary>
        public bool ShouldSerializeFirmwareVersion()
        {
            // An empty string passes this test, so FirmwareVersion set to an empty string is
            // written as an empty element, while null leaves it out: the two produce different
            // XML.
            return FirmwareVersion != null;
        }

        /// <summary>
        /// Delay and time properties in this class are plain int? values with no unit or range
        /// check here; whatever integer is held, negative or zero included, is written.
        /// </summary>
        public bool ShouldSerializeBackLightDelay()
        {
            return BackLightDelay.HasValue;
        }

        /// <summary>
        /// Unlike the BooleanXmlSerializable flags, CardNumberPostalLockActive is a string, so it
        /// is gated by a null test and any text, including an empty one, is written.
        /// </summary>
        public bool ShouldSerializeCardNumberPostalLockActive()
        {
            return CardNumberPostalLockActive != null;
        }

        /// <summary>
        /// Comment follows the string rule; whitespace-only text counts as present and is written.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        /// <summary>
        /// The eight CtRelay properties, ACPower through TamperAlarm, use the same eight suffixes
        /// as the FKRelay and PgRelay groups below. Each of those 24 properties has its own method,
        /// so a single relay setting can be sent without any of its siblings.
        /// </summary>
        public bool ShouldSerializeCtRelayACPower()
        {
            // HasValue on a Nullable<EnumSerializer<AlarmPriorityCalls>> only checks that a
            // wrapper was assigned; any member of the enum, its first one included, counts as set
            // and is written.
            return CtRelayACPower.HasValue;
        }

        public bool ShouldSerializeCtRelayBufferFull()
        {
            return CtRelayBufferFull.HasValue;
        }

        public bool ShouldSerializeCtRelayCtrlOtherDefect()
        {
            return CtRelayCtrlOtherDefect.HasValue;
        }

        public bool ShouldSerializeCtRelayHeaterKitActive()
        {
            return CtRelayHeaterKitActive.HasValue;
        }

        /// <summary>
        /// LockPowerDefect is gated like the rest of the group; setting it does not bring
        /// CtRelayLowBattery or any other CtRelay value into the output.
        /// </summary>
        public bool ShouldSerializeCtRelayLockPowerDefect()
        {
            return CtRelayLockPowerDefect.HasValue;
        }

        public bool ShouldSerializeCtRelayLowBattery()
        {
            return CtRelayLowBattery.HasValue;
        }

        public bool ShouldSerializeCtRelayPostalLock()
        {
            return CtRelayPostalLock.HasValue;
        }

        /// <summary>
        /// Last of the CtRelay group. Nothing here requires a CtRelay value to be sent together
        /// with the FKRelay or PgRelay of the same suffix.
        /// </summary>
        public bool ShouldSerializeCtRelayTamperAlarm()
        {
            return CtRelayTamperAlarm.HasValue;
        }

        /// <summary>
        /// CustomLanguage is written whenever it is non-null, independent of DefaultLanguage and
        /// EnabledLanguages.
        /// </summary>
        public bool ShouldSerializeCustomLanguage()
        {
            return CustomLanguage != null;
        }

        /// <summary>
        /// DefaultLanguage is sent only when assigned; leaving it null while CustomLanguage is set
        /// sends the custom text alone.
        /// </summary>
        public bool ShouldSerializeDefaultLanguage()
        {
            return DefaultLanguage.HasValue;
        }

        /// <summary>
        /// BooleanXmlSerializable values are tested with HasValue, so a Define holding false is
        /// written; only null leaves it out.
        /// </summary>
        public bool ShouldSerializeDefine()
        {
            return Define.HasValue;
        }

        /// <summary>
        /// Same flag rule as Define: assigning false sends false, and leaving DisableController
        /// null sends nothing for it.
        /// </summary>
        public bool ShouldSerializeDisableController()
        {
            return DisableController.HasValue;
        }

        /// <summary>
        /// The eight DisplayDelay properties are numbered 11 to 14 and 21 to 24, and each has its
        /// own method, so DisplayDelay11 can be sent while the other seven stay out.
        /// </summary>
        public bool ShouldSerializeDisplayDelay11()
        {
            // A delay of 0 has a value and is written as 0, which is different XML from leaving
            // DisplayDelay11 unset.
            return DisplayDelay11.HasValue;
        }

        public bool ShouldSerializeDisplayDelay12()
        {
            return DisplayDelay12.HasValue;
        }

        public bool ShouldSerializeDisplayDelay13()
        {
            return DisplayDelay13.HasValue;
        }

        public bool ShouldSerializeDisplayDelay14()
        {
            return DisplayDelay14.HasValue;
        }

        /// <summary>
        /// The second row of display delays, 21 to 24, is gated exactly like 11 to 14; no method
        /// here compares the two rows.
        /// </summary>
        public bool ShouldSerializeDisplayDelay21()
        {
            return DisplayDelay21.HasValue;
        }

        public bool ShouldSerializeDisplayDelay22()
        {
            return DisplayDelay22.HasValue;
        }

        public bool ShouldSerializeDisplayDelay23()
        {
            return DisplayDelay23.HasValue;
        }

        /// <summary>
        /// Last display delay. No check ties these values to MessageEnabled1 through
        /// MessageEnabled4 or to the contents of the Message slots.
        /// </summary>
        public bool ShouldSerializeDisplayDelay24()
        {
            return DisplayDelay24.HasValue;
        }

        /// <summary>
        /// EnabledLanguages is a plain int? rather than an enum, so it is written as whatever
        /// integer it holds, with no enum mapping.
        /// </summary>
        public bool ShouldSerializeEnabledLanguages()
        {
            return EnabledLanguages.HasValue;
        }

        /// <summary>
        /// Gated separately from RingNumber, so either of the two ring counts can be written
        /// without the other.
        /// </summary>
        public bool ShouldSerializeExtendedRingNumber()
        {
            return ExtendedRingNumber.HasValue;
        }

        /// <summary>
        /// FailsoftDelay and FindUserTimeoutDelay are independent int? values; each appears in the
        /// output only when assigned.
        /// </summary>
        public bool ShouldSerializeFailsoftDelay()
        {
            return FailsoftDelay.HasValue;
        }

        public bool ShouldSerializeFindUserTimeoutDelay()
        {
            return FindUserTimeoutDelay.HasValue;
        }

        /// <summary>
        /// Each schedule link in this class (FKACSchedule, FKPostalLockSchedule,
        /// FKSchedulePagerCall, FKTamperSchedule) has a companion AllowExtended flag with its own
        /// method, so sending the schedule does not send the flag.
        /// </summary>
        public bool ShouldSerializeFKACSchedule()
        {
            return FKACSchedule.HasValue;
        }

        /// <summary>
        /// Setting FKACScheduleAllowExtended while FKACSchedule stays null writes the flag alone;
        /// no method here enforces the pairing.
        /// </summary>
        public bool ShouldSerializeFKACScheduleAllowExtended()
        {
            return FKACScheduleAllowExtended.HasValue;
        }

        /// <summary>
        /// Distinct from the string CardNumberPostalLockActive: this one is an int?, each has its
        /// own method, and either, both or neither may be written.
        /// </summary>
        public bool ShouldSerializeFKCardPostalLockActive()
        {
            return FKCardPostalLockActive.HasValue;
        }

        /// <summary>
        /// FKPostalLockContact is gated on its own, apart from the postal lock schedule and
        /// PostalLockSelection.
        /// </summary>
        public bool ShouldSerializeFKPostalLockContact()
        {
            return FKPostalLockContact.HasValue;
        }

        /// <summary>
        /// Follows the schedule rule above; its AllowExtended flag is checked by the next method,
        /// not by this one.
        /// </summary>
        public bool ShouldSerializeFKPostalLockSchedule()
        {
            return FKPostalLockSchedule.HasValue;
        }

        /// <summary>
        /// Example: with FKPostalLockSchedule set to 3 and this flag left null, the output carries
        /// FKPostalLockSchedule with 3 and no FKPostalLockScheduleAllowExtended element.
        /// </summary>
        public bool ShouldSerializeFKPostalLockScheduleAllowExtended()
        {
            return FKPostalLockScheduleAllowExtended.HasValue;
        }

        /// <summary>
        /// FKRelay values are int? links, while the CtRelay and PgRelay properties with the same
        /// suffix are AlarmPriorityCalls enums; all three kinds are gated by HasValue.
        /// </summary>
        public bool ShouldSerializeFKRelayACPower()
        {
            return FKRelayACPower.HasValue;
        }

        public bool ShouldSerializeFKRelayBufferFull()
        {
            return FKRelayBufferFull.HasValue;
        }

        public bool ShouldSerializeFKRelayCtrlOtherDefect()
        {
            return FKRelayCtrlOtherDefect.HasValue;
        }

        public bool ShouldSerializeFKRelayHeaterKitActive()
        {
            return FKRelayHeaterKitActive.HasValue;
        }

        /// <summary>
        /// Like every FKRelay link, a value of 0 is written; only an unassigned
        /// FKRelayLockPowerDefect is left out.
        /// </summary>
        public bool ShouldSerializeFKRelayLockPowerDefect()
        {
            return FKRelayLockPowerDefect.HasValue;
        }

        public bool ShouldSerializeFKRelayLowBattery()
        {
            return FKRelayLowBattery.HasValue;
        }

        public bool ShouldSerializeFKRelayPostalLock()
        {
            return FKRelayPostalLock.HasValue;
        }

        /// <summary>
        /// Last of the eight FKRelay links; its CtRelay and PgRelay counterparts have their own
        /// independent methods.
        /// </summary>
        public bool ShouldSerializeFKRelayTamperAlarm()
        {
            return FKRelayTamperAlarm.HasValue;
        }

        /// <summary>
        /// FKSchedulePagerCall is gated like the other schedules; PagerReporting, PagerPhoneNumber
        /// and PagerUnitId are written or omitted by their own methods regardless of it.
        /// </summary>
        public bool ShouldSerializeFKSchedulePagerCall()
        {
            return FKSchedulePagerCall.HasValue;
        }

        public bool ShouldSerializeFKSchedulePagerCallAllowExtended()
        {
            return FKSchedulePagerCallAllowExtended.HasValue;
        }

        /// <summary>
        /// FKTamperSchedule and its AllowExtended flag are the last schedule pair, each tested
        /// separately.
        /// </summary>
        public bool ShouldSerializeFKTamperSchedule()
        {
            return FKTamperSchedule.HasValue;
        }

        public bool ShouldSerializeFKTamperScheduleAllowExtended()
        {
            return FKTamperScheduleAllowExtended.HasValue;
        }

        /// <summary>
        /// FKTenantGroup is written independently of UseAllTenantsFromList and of TenantOption,
        /// which, unlike this link, has no method and is always written.
        /// </summary>
        public bool ShouldSerializeFKTenantGroup()
        {
            return FKTenantGroup.HasValue;
        }

        /// <summary>
        /// Graphic and VideoView are separate int? links, each written only when assigned.
        /// </summary>
        public bool ShouldSerializeGraphic()
        {
            return Graphic.HasValue;
        }

        /// <summary>
        /// HidePINNumber follows the flag rule: false is written, null is not.
        /// </summary>
        public bool ShouldSerializeHidePINNumber()
        {
            return HidePINNumber.HasValue;
        }

        /// <summary>
        /// The three Key...ByTenant properties are strings, so each is written whenever non-null,
        /// even when empty.
        /// </summary>
        public bool ShouldSerializeKeyAccDeniedByTenant()
        {
            return KeyAccDeniedByTenant != null;
        }

        public bool ShouldSerializeKeyAccGrantedByTenant()
        {
            return KeyAccGrantedByTenant != null;
        }

        public bool ShouldSerializeKeyAuxRelayByTenant()
        {
            return KeyAuxRelayByTenant != null;
        }

        /// <summary>
        /// LineMonitoring is a flag and LineType an EnumSerializer&lt;LineTypes&gt;?; they are
        /// written independently of each other.
        /// </summary>
        public bool ShouldSerializeLineMonitoring()
        {
            return LineMonitoring.HasValue;
        }

        public bool ShouldSerializeLineType()
        {
            return LineType.HasValue;
        }

        /// <summary>
        /// NextCharacterDelay is a plain int? written as held, with no unit or range check here.
        /// </summary>
        public bool ShouldSerializeNextCharacterDelay()
        {
            return NextCharacterDelay.HasValue;
        }

        /// <summary>
        /// NoExtendedSchedule is gated separately from the AllowExtended flags on each schedule;
        /// setting it sends none of them.
        /// </summary>
        public bool ShouldSerializeNoExtendedSchedule()
        {
            return NoExtendedSchedule.HasValue;
        }

        /// <summary>
        /// The 32 Message properties are strings named by three digits, the first 1 or 2 and the
        /// other two each running 1 to 4. Each has its own null test, so a single slot such as
        /// Message132 can be written alone.
        /// </summary>
        public bool ShouldSerializeMessage111()
        {
            // Null leaves this slot out while an empty string writes an empty Message111 element,
            // so the two produce different XML.
            return Message111 != null;
        }

        public bool ShouldSerializeMessage112()
        {
            return Message112 != null;
        }

        public bool ShouldSerializeMessage113()
        {
            return Message113 != null;
        }

        public bool ShouldSerializeMessage114()
        {
            return Message114 != null;
        }

        public bool ShouldSerializeMessage121()
        {
            return Message121 != null;
        }

        public bool ShouldSerializeMessage122()
        {
            return Message122 != null;
        }

        public bool ShouldSerializeMessage123()
        {
            return Message123 != null;
        }

        public bool ShouldSerializeMessage124()
        {
            return Message124 != null;
        }

        public bool ShouldSerializeMessage131()
        {
            return Message131 != null;
        }

        public bool ShouldSerializeMessage132()
        {
            return Message132 != null;
        }

        public bool ShouldSerializeMessage133()
        {
            return Message133 != null;
        }

        public bool ShouldSerializeMessage134()
        {
            return Message134 != null;
        }

        public bool ShouldSerializeMessage141()
        {
            return Message141 != null;
        }

        public bool ShouldSerializeMessage142()
        {
            return Message142 != null;
        }

        public bool ShouldSerializeMessage143()
        {
            return Message143 != null;
        }

        public bool ShouldSerializeMessage144()
        {
            return Message144 != null;
        }

        /// <summary>
        /// Second block of sixteen slots, 211 to 244, tested exactly as 111 to 144 are.
        /// </summary>
        public bool ShouldSerializeMessage211()
        {
            return Message211 != null;
        }

        public bool ShouldSerializeMessage212()
        {
            return Message212 != null;
        }

        public bool ShouldSerializeMessage213()
        {
            return Message213 != null;
        }

        public bool ShouldSerializeMessage214()
        {
            return Message214 != null;
        }

        public bool ShouldSerializeMessage221()
        {
            return Message221 != null;
        }

        public bool ShouldSerializeMessage222()
        {
            return Message222 != null;
        }

        public bool ShouldSerializeMessage223()
        {
            return Message223 != null;
        }

        public bool ShouldSerializeMessage224()
        {
            return Message224 != null;
        }

        public bool ShouldSerializeMessage231()
        {
            return Message231 != null;
        }

        public bool ShouldSerializeMessage232()
        {
            return Message232 != null;
        }

        public bool ShouldSerializeMessage233()
        {
            return Message233 != null;
        }

        public bool ShouldSerializeMessage234()
        {
            return Message234 != null;
        }

        public bool ShouldSerializeMessage241()
        {
            return Message241 != null;
        }

        public bool ShouldSerializeMessage242()
        {
            return Message242 != null;
        }

        public bool ShouldSerializeMessage243()
        {
            return Message243 != null;
        }

        public bool ShouldSerializeMessage244()
        {
            // Last message slot, completing the 32 null tests, one per Message property.
            return Message244 != null;
        }

        /// <summary>
        /// Four MessageEnabled flags numbered 1 to 4, each a BooleanXmlSerializable? written
        /// whenever assigned, false included.
        /// </summary>
        public bool ShouldSerializeMessageEnabled1()
        {
            return MessageEnabled1.HasValue;
        }

        public bool ShouldSerializeMessageEnabled2()
        {
            return MessageEnabled2.HasValue;
        }

        public bool ShouldSerializeMessageEnabled3()
        {
            return MessageEnabled3.HasValue;
        }

        public bool ShouldSerializeMessageEnabled4()
        {
            return MessageEnabled4.HasValue;
        }

        /// <summary>
        /// Four MessageLanguage values numbered 1 to 4, each an
        /// EnumSerializer&lt;KTESLanguages&gt;?; a set MessageEnabled1 does not make
        /// MessageLanguage1 required here.
        /// </summary>
        public bool ShouldSerializeMessageLanguage1()
        {
            return MessageLanguage1.HasValue;
        }

        public bool ShouldSerializeMessageLanguage2()
        {
            return MessageLanguage2.HasValue;
        }

        public bool ShouldSerializeMessageLanguage3()
        {
            return MessageLanguage3.HasValue;
        }

        public bool ShouldSerializeMessageLanguage4()
        {
            return MessageLanguage4.HasValue;
        }

        /// <summary>
        /// The 26 PagerEventId strings, numbered 1 to 26, each have their own null test; setting
        /// PagerEventId5 alone writes just that one of the 26.
        /// </summary>
        public bool ShouldSerializePagerEventId1()
        {
            return PagerEventId1 != null;
        }

        public bool ShouldSerializePagerEventId2()
        {
            return PagerEventId2 != null;
        }

        public bool ShouldSerializePagerEventId3()
        {
            return PagerEventId3 != null;
        }

        public bool ShouldSerializePagerEventId4()
        {
            return PagerEventId4 != null;
        }

        public bool ShouldSerializePagerEventId5()
        {
            return PagerEventId5 != null;
        }

        public bool ShouldSerializePagerEventId6()
        {
            return PagerEventId6 != null;
        }

        public bool ShouldSerializePagerEventId7()
        {
            return PagerEventId7 != null;
        }

        public bool ShouldSerializePagerEventId8()
        {
            return PagerEventId8 != null;
        }

        public bool ShouldSerializePagerEventId9()
        {
            return PagerEventId9 != null;
        }

        /// <summary>
        /// From PagerEventId10 onward the numbering has two digits, and the method names follow it
        /// exactly, which is how XmlSerializer pairs them.
        /// </summary>
        public bool ShouldSerializePagerEventId10()
        {
            return PagerEventId10 != null;
        }

        public bool ShouldSerializePagerEventId11()
        {
            return PagerEventId11 != null;
        }

        public bool ShouldSerializePagerEventId12()
        {
            return PagerEventId12 != null;
        }

        public bool ShouldSerializePagerEventId13()
        {
            return PagerEventId13 != null;
        }

        public bool ShouldSerializePagerEventId14()
        {
            return PagerEventId14 != null;
        }

        public bool ShouldSerializePagerEventId15()
        {
            return PagerEventId15 != null;
        }

        public bool ShouldSerializePagerEventId16()
        {
            return PagerEventId16 != null;
        }

        public bool ShouldSerializePagerEventId17()
        {
            return PagerEventId17 != null;
        }

        public bool ShouldSerializePagerEventId18()
        {
            return PagerEventId18 != null;
        }

        public bool ShouldSerializePagerEventId19()
        {
            return PagerEventId19 != null;
        }

        public bool ShouldSerializePagerEventId20()
        {
            return PagerEventId20 != null;
        }

        public bool ShouldSerializePagerEventId21()
        {
            return PagerEventId21 != null;
        }

        public bool ShouldSerializePagerEventId22()
        {
            return PagerEventId22 != null;
        }

        public bool ShouldSerializePagerEventId23()
        {
            return PagerEventId23 != null;
        }

        public bool ShouldSerializePagerEventId24()
        {
            return PagerEventId24 != null;
        }

        public bool ShouldSerializePagerEventId25()
        {
            return PagerEventId25 != null;
        }

        /// <summary>
        /// Last pager event slot; no method here requires PagerReporting to be set before any
        /// PagerEventId is written.
        /// </summary>
        public bool ShouldSerializePagerEventId26()
        {
            return PagerEventId26 != null;
        }

        /// <summary>
        /// PagerPhoneNumber is a string, so it is written as given whenever non-null, with no
        /// format check in this class.
        /// </summary>
        public bool ShouldSerializePagerPhoneNumber()
        {
            return PagerPhoneNumber != null;
        }

        /// <summary>
        /// PagerReporting follows the flag rule: assigning false writes it, null leaves it out.
        /// </summary>
        public bool ShouldSerializePagerReporting()
        {
            return PagerReporting.HasValue;
        }

        /// <summary>
        /// PagerUnitId is a string gated by a null test, apart from the other pager settings.
        /// </summary>
        public bool ShouldSerializePagerUnitId()
        {
            return PagerUnitId != null;
        }

        /// <summary>
        /// PgRelay properties share the CtRelay type, EnumSerializer&lt;AlarmPriorityCalls&gt;?,
        /// and are gated the same way; a CtRelay and a PgRelay with the same suffix may hold
        /// different values.
        /// </summary>
        public bool ShouldSerializePgRelayACPower()
        {
            return PgRelayACPower.HasValue;
        }

        public bool ShouldSerializePgRelayBufferFull()
        {
            return PgRelayBufferFull.HasValue;
        }

        public bool ShouldSerializePgRelayCtrlOtherDefect()
        {
            return PgRelayCtrlOtherDefect.HasValue;
        }

        public bool ShouldSerializePgRelayHeaterKitActive()
        {
            return PgRelayHeaterKitActive.HasValue;
        }

        public bool ShouldSerializePgRelayLockPowerDefect()
        {
            return PgRelayLockPowerDefect.HasValue;
        }

        public bool ShouldSerializePgRelayLowBattery()
        {
            return PgRelayLowBattery.HasValue;
        }

        public bool ShouldSerializePgRelayPostalLock()
        {
            return PgRelayPostalLock.HasValue;
        }

        /// <summary>
        /// Last of the eight PgRelay settings; with this group, all 24 relay properties have been
        /// given their own method.
        /// </summary>
        public bool ShouldSerializePgRelayTamperAlarm()
        {
            return PgRelayTamperAlarm.HasValue;
        }

        /// <summary>
        /// PostalLockSelection is an EnumSerializer&lt;PostalLockSelections&gt;? written only when
        /// assigned.
        /// </summary>
        public bool ShouldSerializePostalLockSelection()
        {
            return PostalLockSelection.HasValue;
        }

        /// <summary>
        /// PrimaryName and SecondaryName are gated separately, so one name can be written while the
        /// other stays out.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        /// <summary>
        /// ProgModeTimeoutDelay and ProgPinTimeoutDelay are independent; each appears only when
        /// assigned.
        /// </summary>
        public bool ShouldSerializeProgModeTimeoutDelay()
        {
            return ProgModeTimeoutDelay.HasValue;
        }

        public bool ShouldSerializeProgPinTimeoutDelay()
        {
            return ProgPinTimeoutDelay.HasValue;
        }

        /// <summary>
        /// ReaderDriverName is written whenever non-null, an empty string included.
        /// </summary>
        public bool ShouldSerializeReaderDriverName()
        {
            return ReaderDriverName != null;
        }

        /// <summary>
        /// ResistorType is an EnumSerializer&lt;InputResistorTypes&gt;? and is written whenever a
        /// value was assigned.
        /// </summary>
        public bool ShouldSerializeResistorType()
        {
            return ResistorType.HasValue;
        }

        /// <summary>
        /// RingNumber of 0 is written; only an unassigned one is left out.
        /// </summary>
        public bool ShouldSerializeRingNumber()
        {
            return RingNumber.HasValue;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        /// <summary>
        /// SerialNumber and SIACode are strings tested by null only, so their text is written
        /// exactly as held.
        /// </summary>
        public bool ShouldSerializeSerialNumber()
        {
            return SerialNumber != null;
        }

        public bool ShouldSerializeSIACode()
        {
            return SIACode != null;
        }

        /// <summary>
        /// The three talk timings are gated separately; TalkRemainWarningTime may be written
        /// without TalkTime, and nothing here compares their values.
        /// </summary>
        public bool ShouldSerializeTalkExtendedTime()
        {
            return TalkExtendedTime.HasValue;
        }

        public bool ShouldSerializeTalkRemainWarningTime()
        {
            return TalkRemainWarningTime.HasValue;
        }

        public bool ShouldSerializeTalkTime()
        {
            return TalkTime.HasValue;
        }

        /// <summary>
        /// TimeBase is the last enum with a method. TelRegionalSetting and TenantOption, declared
        /// just before it, have none and are always written, holding their EnumSerializer defaults
        /// when never assigned.
        /// </summary>
        public bool ShouldSerializeTimeBase()
        {
            return TimeBase.HasValue;
        }

        /// <summary>
        /// UseAllTenantsFromList is written whenever assigned, independently of FKTenantGroup.
        /// </summary>
        public bool ShouldSerializeUseAllTenantsFromList()
        {
            return UseAllTenantsFromList.HasValue;
        }

        /// <summary>
        /// Four UserRight ints numbered 1 to 4, each written only when assigned; 0 counts as
        /// assigned.
        /// </summary>
        public bool ShouldSerializeUserRight1()
        {
            return UserRight1.HasValue;
        }

        public bool ShouldSerializeUserRight2()
        {
            return UserRight2.HasValue;
        }

        public bool ShouldSerializeUserRight3()
        {
            return UserRight3.HasValue;
        }

        public bool ShouldSerializeUserRight4()
        {
            return UserRight4.HasValue;
        }

        /// <summary>
        /// VideoView follows the int? rule: 0 is written, unassigned is left out.
        /// </summary>
        public bool ShouldSerializeVideoView()
        {
            return VideoView.HasValue;
        }

        /// <summary>
        /// WiegandDisplayFormat is an enum while WiegandOutputFormat is a plain int?, so the output
        /// format is written as a bare number.
        /// </summary>
        public bool ShouldSerializeWiegandDisplayFormat()
        {
            return WiegandDisplayFormat.HasValue;
        }

        /// <summary>
        /// Written independently of both format properties; assigning WiegandInterfaceEnabled does
        /// not bring either format into the output.
        /// </summary>
        public bool ShouldSerializeWiegandInterfaceEnabled()
        {
            return WiegandInterfaceEnabled.HasValue;
        }

        /// <summary>
        /// Last ShouldSerialize method. A property added to this class without one is always
        /// written, and a null int? property would then appear as a nil element instead of being
        /// omitted.
        /// </summary>
        public bool ShouldSerializeWiegandOutputFormat()
        {
            return WiegandOutputFormat.HasValue;
        }
    }
}
