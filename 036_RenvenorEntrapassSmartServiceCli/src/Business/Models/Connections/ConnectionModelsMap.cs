/*
 * Converts connection (site) data between the shapes used by the infrastructure query layer and
 * the business models. SiteDto and ConnectionModel are converted both ways by ToModel and ToDto,
 * which mirror each other: most properties copy across by name, but a few are converted. The state
 * goes through DataComponentState, address and connection types go through From/To helpers, site
 * and time zone ids are text on the DTO side and integers on the model side, and controller lists
 * go to the shared mapper. Two more ToModel overloads build smaller models from a string field
 * dictionary and from a MAC address record. The class holds no state, so each call stands on its
 * own.
 */
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    /// <summary>
    /// Callers pick a ToModel overload by argument type: SiteDto, a string-to-string field
    /// dictionary, or MACAddressInfoDto. ToDto is declared as an extension method, so it reads as
    /// model.ToDto(). No reflection or convention links the SiteDto and ConnectionModel property
    /// lists. A property added to both classes is copied only if it is written into both ToModel
    /// and ToDto by hand.
    /// </summary>
    public static class ConnectionModelsMap
    {
        /// <summary>
        /// Builds the model in one object initializer, so any throwing member stops the whole
        /// conversion and no partial model is returned. ClusterId and TimeZone are read with
        /// int.Parse under NumberStyles.Any and the invariant culture. A null value throws
        /// ArgumentNullException, non-numeric text throws FormatException, and a value beyond int
        /// range throws OverflowException. The style is lenient: " 42 " becomes 42, "1,234" becomes
        /// 1234 because the invariant group separator is a comma, and "(5)" becomes -5. A null dto
        /// fails with NullReferenceException at its first member read.
        /// </summary>
        public static ConnectionModel ToModel(Infrastructure.Queries.SiteDto dto)
        {
            // A null Id becomes 0. The state is cast first to DataComponentState and then to
            // StateType. Enum casts keep the underlying number, so a DTO state of 3 becomes
            // whichever StateType has value 3. Nothing checks that 3 is a defined member. When
            // IpAddressTypeExtensions.From returns no value, GetValueOrDefault gives the enum's
            // zero value, so an unrecognised address type cannot be told apart from the zero
            // member. ConnectionTypeExtensions.From has no such fallback here. The ClusterId text
            // becomes SiteId.
            return new ConnectionModel
            {
                Id = dto.Id.GetValueOrDefault(),
                State = (StateType)(DataComponentState)dto.State,
                GatewayId = dto.GatewayID,
                ParentId = dto.ParentId,
                AddressType = IpAddressTypeExtensions.From(dto.AddressType).GetValueOrDefault(),
                AfterReceptionStayOnLineFor = dto.AfterReceptionStayOnLineFor,
                BaudRate = dto.BaudRate,
                BillingZipId = dto.BillingZipId,
                CallbackTimeout = dto.CallbackTimeout,
                CallbackForConnection = dto.CallbackForConnection,
                CallImmediatelyWhenbuffer70Full = dto.CallImmediatelyWhenbuffer70Full,
                CallImmediatelyWhenSlaveFailure = dto.CallImmediatelyWhenSlaveFailure,
                SiteId = int.Parse(dto.ClusterId, NumberStyles.Any, CultureInfo.InvariantCulture),
                Comment = dto.Comment,
                ConnectionType = ConnectionTypeExtensions.From(dto.ConnectionType),
                Controllers = Mapping.Map.Mapper.Map<System.Collections.Generic.List<ControllerItemModel>>(dto.Controllers),
                ControllerFailureTimer = dto.ControllerFailureTimer,
                CorporateDomainName = dto.CorporateDomainName,
                CorporateDomainNameServer = dto.CorporateDomainNameServer,
                CorporateIpAddress = dto.CorporateIpAddress,
                Define = dto.Define,
                DelayBeforePickupLine = dto.DelayBeforePickupLine,
                DelayBeforeCallback = dto.DelayBeforeCallback,
                DelayBeforeSendInitString = dto.DelayBeforeSendInitString,
                DelayBetweenSynchronizationBytes = dto.DelayBetweenSynchronizationBytes,
                DelayDcdOnDial = dto.DelayDcdOnDial,
                DelayDcdOnReceiveCall = dto.DelayDcdOnReceiveCall,
                DelayDtrLow = dto.DelayDtrLow,
                DelayforRetryDial = dto.DelayforRetryDial,
                DelayForWaitingResponse = dto.DelayForWaitingResponse,
                DelayOfFirstSynchronizationByte = dto.DelayOfFirstSynchronizationByte,
                DelayReceiveCall = dto.DelayReceiveCall,
                DelaySendMessage = dto.DelaySendMessage,
                DisconnectLineAfter = dto.DisconnectLineAfter,
                DomainName = dto.DomainName,
                EnableMac = dto.EnableMAC,
                EnableWeb = dto.EnableWeb,
                EncryptionKey = dto.EncryptionKey,
                FailToCallbackDelay = dto.FailToCallbackDelay,
                FailToReportDelay = dto.FailToReportDelay,
                FkAutoConnectSchedule = dto.FkAutoConnectSchedule,
                FkAutoConnectScheduleAllowExtended = dto.FkAutoConnectScheduleAllowExtended,
                FkAccelerateSchedule = dto.FkAccelerateSchedule,
                FkAccelerateScheduleAllowExtended = dto.FkAccelerateScheduleAllowExtended,
                FkImmediatSchedule = dto.FkImmediatSchedule,
                FkImmediatScheduleAllowExtended = dto.FkImmediatScheduleAllowExtended,
                FkReportCallbackSchedule = dto.FkReportCallbackSchedule,
                FkReportCallbackScheduleAllowExtended = dto.FkReportCallbackScheduleAllowExtended,
                FkUpdateConnectSchedule = dto.FkUpdateConnectSchedule,
                FkUpdateConnectScheduleAllowExtended = dto.FkUpdateConnectScheduleAllowExtended,
                GatewayRouter = dto.GatewayRouter,
                Graphic = dto.Graphic,
                HeartBeatFrequency = dto.HeartBeatFrequency,
                IndirectAccess = dto.IndirectAccess,
                Info1 = dto.Info1,
                Info2 = dto.Info2,
                Info3 = dto.Info3,
                Info4 = dto.Info4,
                Info5 = dto.Info5,
                Info6 = dto.Info6,
                Info7 = dto.Info7,
                Info8 = dto.Info8,
                Info9 = dto.Info9,
                Info10 = dto.Info10,
                Info11 = dto.Info11,
                Info12 = dto.Info12,
                Info13 = dto.Info13,
                Info14 = dto.Info14,
                Info15 = dto.Info15,
                Info16 = dto.Info16,
                Info17 = dto.Info17,
                Info18 = dto.Info18,
                Info19 = dto.Info19,
                Info20 = dto.Info20,
                IpAddress = dto.IpAddress,
                IpPort = dto.IPPort,
                IpTimeout = dto.IPTimeout,
                KtipCommType = dto.KtipCommType,
                KtIpLoopSpeed = dto.KtIpLoopSpeed,
                KtType = dto.KTType,
                LineType = dto.LineType,
                MacAddress = dto.MACAddress,
                MaximumDelayForSynchronization = dto.MaximumDelayForSynchronization,
                ModemBaudRate = dto.ModemBaudRate,
                ModemBrand = dto.ModemBrand,
                ModemDialoutPrefix = dto.ModemDialoutPrefix,
                ModemInitString = dto.ModemInitString,
                ModemPhoneNumber = dto.ModemPhoneNumber,
                ModemRetryDialCount = dto.ModemRetryDialCount,
                ModemRingCount = dto.ModemRingCount,
                NumberOfControllers = dto.NumberOfControllers,
                PollDelay1 = dto.PollDelay1,
                PollDelay2 = dto.PollDelay2,
                PollDelay3 = dto.PollDelay3,
                PollingFrequency = dto.PollingFrequency,
                PrimaryHostModem = dto.PrimaryHostModem,
                PrimaryName = dto.PrimaryName,
                Protocol = dto.Protocol,
                PublicAddress = dto.PublicAddress,
                ReaderDriverName = dto.ReaderDriverName,
                RetryCount = dto.RetryCount,
                SecondaryHostModem = dto.SecondaryHostModem,
                SecondaryName = dto.SecondaryName,
                SerialPort = dto.SerialPort,
                SubnetMask = dto.SubnetMask,
                ResponseTimeoutRatio = dto.ResponseTimeoutRatio,
                SiaCode = dto.SIACode,
                TerminalServerAddress = dto.TerminalServerAddress,
                TerminalServerPort = dto.TerminalServerPort,
                TimeZoneId = int.Parse(dto.TimeZone, NumberStyles.Any, CultureInfo.InvariantCulture),
                UseCorporateDomainName = dto.UseCorporateDomainName,
                UseCorporateIpAddress = dto.UseCorporateIpAddress,
                UseIpGatewayDefinition = dto.UseIPGatewayDefinition,
                UseWarningTimeout = dto.UseWarningTimeout,
                VideoView = dto.VideoView,
                WaitingCallbackTimeout = dto.WaitingCallbackTimeout,
                WarningTimeout = dto.WarningTimeout,
            };
        }

        /// <summary>
        /// Reverses the SiteDto-to-ConnectionModel mapping. SiteId is written with ToString under
        /// the invariant culture, which adds no group separators, so 1234 becomes "1234" and parses
        /// back to 1234 in the SiteDto overload of ToModel. TimeZoneId uses the null-conditional
        /// operator, so a null id gives a null TimeZone string instead of throwing. A set id such
        /// as 5 becomes "5". A null model throws NullReferenceException at the first member read,
        /// as with any extension method called on null.
        /// </summary>
        public static Infrastructure.Queries.SiteDto ToDto(this ConnectionModel model)
        {
            // Several DTO property names differ from the model only in letter case, such as
            // EnableMac to EnableMAC, IpPort to IPPort, KtType to KTType, MacAddress to
            // MACAddress, SiaCode to SIACode and GatewayId to GatewayID. The compiler checks each
            // name, so a misspelling fails the build instead of dropping a value. The state takes
            // a single cast to DataComponentState, and the numeric value is kept. Address and
            // connection types go back through their To() extensions. Controllers go through the
            // shared mapper into a List of ControllerItemDto.
            return new Infrastructure.Queries.SiteDto
            {
                Id = model.Id,
                State = (DataComponentState)model.State,
                GatewayID = model.GatewayId,
                ParentId = model.ParentId,
                AddressType = model.AddressType.To(),
                AfterReceptionStayOnLineFor = model.AfterReceptionStayOnLineFor,
                BaudRate = model.BaudRate,
                BillingZipId = model.BillingZipId,
                CallbackTimeout = model.CallbackTimeout,
                CallbackForConnection = model.CallbackForConnection,
                CallImmediatelyWhenbuffer70Full = model.CallImmediatelyWhenbuffer70Full,
                CallImmediatelyWhenSlaveFailure = model.CallImmediatelyWhenSlaveFailure,
                ClusterId = model.SiteId.ToString(CultureInfo.InvariantCulture),
                Comment = model.Comment,
                ConnectionType = model.ConnectionType.To(),
                Controllers = Mapping.Map.Mapper.Map<System.Collections.Generic.List<Infrastructure.Queries.ControllerItemDto>>(model.Controllers),
                ControllerFailureTimer = model.ControllerFailureTimer,
                CorporateDomainName = model.CorporateDomainName,
                CorporateDomainNameServer = model.CorporateDomainNameServer,
                CorporateIpAddress = model.CorporateIpAddress,
                Define = model.Define,
                DelayBeforePickupLine = model.DelayBeforePickupLine,
                DelayBeforeCallback = model.DelayBeforeCallback,
                DelayBeforeSendInitString = model.DelayBeforeSendInitString,
                DelayBetweenSynchronizationBytes = model.DelayBetweenSynchronizationBytes,
                DelayDcdOnDial = model.DelayDcdOnDial,
                DelayDcdOnReceiveCall = model.DelayDcdOnReceiveCall,
                DelayDtrLow = model.DelayDtrLow,
                DelayforRetryDial = model.DelayforRetryDial,
                DelayForWaitingResponse = model.DelayForWaitingResponse,
                DelayOfFirstSynchronizationByte = model.DelayOfFirstSynchronizationByte,
                DelayReceiveCall = model.DelayReceiveCall,
                DelaySendMessage = model.DelaySendMessage,
                DisconnectLineAfter = model.DisconnectLineAfter,
                DomainName = model.DomainName,
                EnableMAC = model.EnableMac,
                EnableWeb = model.EnableWeb,
                EncryptionKey = model.EncryptionKey,
                FailToCallbackDelay = model.FailToCallbackDelay,
                FailToReportDelay = model.FailToReportDelay,
                FkAutoConnectSchedule = model.FkAutoConnectSchedule,
                FkAutoConnectScheduleAllowExtended = model.FkAutoConnectScheduleAllowExtended,
                FkAccelerateSchedule = model.FkAccelerateSchedule,
                FkAccelerateScheduleAllowExtended = model.FkAccelerateScheduleAllowExtended,
                FkImmediatSchedule = model.FkImmediatSchedule,
                FkImmediatScheduleAllowExtended = model.FkImmediatScheduleAllowExtended,
                FkReportCallbackSchedule = model.FkReportCallbackSchedule,
                FkReportCallbackScheduleAllowExtended = model.FkReportCallbackScheduleAllowExtended,
                FkUpdateConnectSchedule = model.FkUpdateConnectSchedule,
                FkUpdateConnectScheduleAllowExtended = model.FkUpdateConnectScheduleAllowExtended,
                GatewayRouter = model.GatewayRouter,
                Graphic = model.Graphic,
                HeartBeatFrequency = model.HeartBeatFrequency,
                IndirectAccess = model.IndirectAccess,
                Info1 = model.Info1,
                Info2 = model.Info2,
                Info3 = model.Info3,
                Info4 = model.Info4,
                Info5 = model.Info5,
                Info6 = model.Info6,
                Info7 = model.Info7,
                Info8 = model.Info8,
                Info9 = model.Info9,
                Info10 = model.Info10,
                Info11 = model.Info11,
                Info12 = model.Info12,
                Info13 = model.Info13,
                Info14 = model.Info14,
                Info15 = model.Info15,
                Info16 = model.Info16,
                Info17 = model.Info17,
                Info18 = model.Info18,
                Info19 = model.Info19,
                Info20 = model.Info20,
                IpAddress = model.IpAddress,
                IPPort = model.IpPort,
                IPTimeout = model.IpTimeout,
                KtipCommType = model.KtipCommType,
                KtIpLoopSpeed = model.KtIpLoopSpeed,
                KTType = model.KtType,
                LineType = model.LineType,
                MACAddress = model.MacAddress,
                MaximumDelayForSynchronization = model.MaximumDelayForSynchronization,
                ModemBaudRate = model.ModemBaudRate,
                ModemBrand = model.ModemBrand,
                ModemDialoutPrefix = model.ModemDialoutPrefix,
                ModemInitString = model.ModemInitString,
                ModemPhoneNumber = model.ModemPhoneNumber,
                ModemRetryDialCount = model.ModemRetryDialCount,
                ModemRingCount = model.ModemRingCount,
                NumberOfControllers = model.NumberOfControllers,
                PollDelay1 = model.PollDelay1,
                PollDelay2 = model.PollDelay2,
                PollDelay3 = model.PollDelay3,
                PollingFrequency = model.PollingFrequency,
                PrimaryHostModem = model.PrimaryHostModem,
                PrimaryName = model.PrimaryName,
                Protocol = model.Protocol,
                PublicAddress = model.PublicAddress,
                ReaderDriverName = model.ReaderDriverName,
                RetryCount = model.RetryCount,
                SecondaryHostModem = model.SecondaryHostModem,
                SecondaryName = model.SecondaryName,
                SerialPort = model.SerialPort,
                SubnetMask = model.SubnetMask,
                ResponseTimeoutRatio = model.ResponseTimeoutRatio,
                SIACode = model.SiaCode,
                TerminalServerAddress = model.TerminalServerAddress,
                TerminalServerPort = model.TerminalServerPort,
                TimeZone = model.TimeZoneId?.ToString(CultureInfo.InvariantCulture),
                UseCorporateDomainName = model.UseCorporateDomainName,
                UseCorporateIpAddress = model.UseCorporateIpAddress,
                UseIPGatewayDefinition = model.UseIpGatewayDefinition,
                UseWarningTimeout = model.UseWarningTimeout,
                VideoView = model.VideoView,
                WaitingCallbackTimeout = model.WaitingCallbackTimeout,
                WarningTimeout = model.WarningTimeout,
            };
        }

        /// <summary>
        /// Builds a light connection record from string key/value pairs. PKDATA, OBJECT and
        /// DESCRIPTION are read with the indexer, so a missing key throws KeyNotFoundException
        /// under the IDictionary contract, and PKDATA must also parse as an integer. Cluster and
        /// GSI are looked up with "0" as the fallback, so an absent key gives 0. A key that is
        /// present but holds text such as "" or "abc" still throws FormatException. For example,
        /// PKDATA "17", DESCRIPTION "Door" and Cluster "3" with no GSI give Id 17, SiteId 3 and
        /// GatewayId 0.
        /// </summary>
        public static ConnectionFieldModel ToModel(System.Collections.Generic.IDictionary<string, string> fields)
        {
            // Cluster is read twice: once parsed into SiteId and once kept as raw text in Cluster.
            // The two can differ, for example " 3 " parses to 3 but is stored with its spaces. GSI
            // and GSIType are separate keys; only GSI is parsed into a number. Keys match as
            // spelled, mixing upper case and mixed case, unless the dictionary's comparer ignores
            // case. OBJECT is turned into the component type by a From() extension on string.
            return new ConnectionFieldModel
            {
                Id = int.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = fields["OBJECT"].From(),
                Description = fields["DESCRIPTION"],
                SiteId = int.Parse(fields.GetValueOrDefault("Cluster", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                GatewayId = int.Parse(fields.GetValueOrDefault("GSI", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description1 = fields.GetValueOrDefault("Description1"),
                Description2 = fields.GetValueOrDefault("Description2"),
                CommissioningStateAsParent = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningStateAsParent")),
                Cluster = fields.GetValueOrDefault("Cluster"),
                GsiType = fields.GetValueOrDefault("GSIType"),
            };
        }

        /// <summary>
        /// Keeps only the site id and description of a MAC address record. GetValueOrDefault turns
        /// a null SiteID into 0, so a missing site and a site id of 0 both give ConnectionId 0.
        /// Description is copied as is, and a null dto throws NullReferenceException.
        /// </summary>
        public static MacAddressInfoModel ToModel(Infrastructure.Queries.MACAddressInfoDto dto)
        {
            return new MacAddressInfoModel
            {
                ConnectionId = dto.SiteID.GetValueOrDefault(),
                Description = dto.Description
            };
        }
    }
}
