/*
 * Turns query results made of keyed data rows into elevator field models. An AutoMapper profile
 * registers a conversion from the row-array DTO to a sequence of models. That conversion hands the
 * work to a static method that maps each row through a second, per-row method. Each row is read by
 * string key, and its values are turned into ints, enums, booleans and nullable ints. Both static
 * methods can also be called directly, without going through AutoMapper.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class ElevatorMapProfile : Profile
    {
        /// <summary>
        /// The constructor registers the profile's only map, and the profile holds no state of its
        /// own.
        /// </summary>
        public ElevatorMapProfile()
        {
            // ConvertUsing gives the whole conversion to ToModel, so AutoMapper does not try to
            // match members between the DTO and the enumerable type.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ElevatorFieldModel>>()
                .ConvertUsing(dto => ToModel(dto));
        }

        public static IEnumerable<ElevatorFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // If dto or its Items is null, this returns an empty sequence instead of null, so
            // callers can always enumerate the result. Select is lazy: rows are converted only
            // when the result is enumerated, and each new enumeration converts them again. The
            // method group ToModel resolves to the per-row overload because of the element type.
            return dto?.Items?.Select(ToModel)
                ?? Enumerable.Empty<ElevatorFieldModel>();
        }

        public static ElevatorFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            // Keys are passed exactly as written, and their casing varies, for example "FKParent"
            // against "FkRexContact", and "DESCRIPTION" against "Description1". A renamed key must
            // match the source exactly. Id and ControllerId use ToInt32, while most other values
            // use the nullable conversions. Only ControllerId, DoorNumber, RexContactId and
            // DoorContactId go through GetItemValueOrDefault, with "0" as the fallback argument.
            return new ElevatorFieldModel
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                ControllerId = fields.GetItemValueOrDefault("FKParent", "0").ToInt32(),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValue("Description1"),
                Description2 = fields.GetItemValue("Description2"),
                CommissioningState = CommissioningStateTypeExtensions.From(fields.GetItemValue("CommissioningState")),
                Status = fields.GetItemValue("Status"),
                DoorNumber = fields.GetItemValueOrDefault("Info3", "0").ToNullableInt32(),
                KtType = fields.GetItemValue("KTType").ToNullableEnum<KTTypes>(),
                SubType = fields.GetItemValue("SubType").ToNullableEnum<KtSubTypes>(),
                RexContactId = fields.GetItemValueOrDefault("FkRexContact", "0").ToNullableInt32(),
                DoorContactId = fields.GetItemValueOrDefault("FkDataDoorContact", "0").ToNullableInt32(),
                ElevatorCab = fields.GetItemValue("ElevatorCab").ToNullableBoolean(),
                ElevatorUnlock1Id = fields.GetItemValue("FkElevatorUnlock1").ToNullableInt32(),
                ElevatorGroup1Id = fields.GetItemValue("FkElevatorGroup1").ToNullableInt32(),
                ElevatorUnlock2Id = fields.GetItemValue("FkElevatorUnlock2").ToNullableInt32(),
                ElevatorGroup2Id = fields.GetItemValue("FkElevatorGroup2").ToNullableInt32(),
                RelayDoorForcedId = fields.GetItemValue("FkRelayDoorForced").ToNullableInt32(),
                RelayDoorOpendTooLongId = fields.GetItemValue("FkRelayDoorOpendTooLong").ToNullableInt32(),
                RelayDoorStillOpenId = fields.GetItemValue("FkRelayDoorStillOpen").ToNullableInt32(),
                RelayAccessGrantedId = fields.GetItemValue("FkRelayAccessGranted").ToNullableInt32(),
                RelayCardTraceId = fields.GetItemValue("FkRelayCardTrace").ToNullableInt32(),
                RelayCardStateId = fields.GetItemValue("FkRelayCardState").ToNullableInt32(),
                RelayBadAccessLevelId = fields.GetItemValue("FkRelayBadAccessLevel").ToNullableInt32(),
                RelayAccessDeniedId = fields.GetItemValue("FkRelayAccessDenied").ToNullableInt32(),
                RelayDuressId = fields.GetItemValue("FkRelayDuress").ToNullableInt32(),
                RelayExtendedAccessId = fields.GetItemValue("FkRelayExtendedAccess").ToNullableInt32(),
                AlarmRelayId = fields.GetItemValue("FkAlarmRelay").ToNullableInt32(),
                RelayInputStateId = fields.GetItemValue("FkRelayInputState").ToNullableInt32(),
                RelayArmRequestId = fields.GetItemValue("FkRelayArmRequest").ToNullableInt32(),
                RelayPostponeId = fields.GetItemValue("FkRelayPostpone").ToNullableInt32(),
                RelayDisarmRequestId = fields.GetItemValue("FkRelayDisarmRequest").ToNullableInt32(),
                DoorArmStateId = fields.GetItemValue("FkDoorArmState").ToNullableInt32(),
                KeypadPoundKeyId = fields.GetItemValue("FkKeypadPoundKey").ToNullableInt32(),
                KeypadStarKeyId = fields.GetItemValue("FkKeypadStarKey").ToNullableInt32(),
                RelayLockingDeviceId = fields.GetItemValue("FkRelayLockingDevice").ToNullableInt32(),
                DoubleSwipeActionRelayId = fields.GetItemValue("FkDoubleSwipeActionRelay").ToNullableInt32(),
                TripleSwipeActionRelayId = fields.GetItemValue("FkTripleSwipeActionRelay").ToNullableInt32(),
                SiteId = fields.GetItemValue("Cluster").ToNullableInt32()
            };
        }

    }
}
