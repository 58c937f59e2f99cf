/*
 * AutoMapper profile that converts input records between the service's DTOs and the client's
 * models. A row array becomes a lazy sequence of InputFieldModel, each built by reading named
 * items from its row. InputDto and InputModel map both ways by renaming members and turning
 * ExternalDoor strings into nullable booleans. An AfterMap step then converts the delay fields:
 * response delays are counted in tens of milliseconds, and the normal return delay in whole
 * seconds.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using StringExtensions = Renvenor.StringExtensions;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System;
using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class InputMapProfile : Profile
    {
        public InputMapProfile()
        {
            // If the DTO or its Items is null, the result is an empty sequence rather than null.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<InputFieldModel>>()
                .ConstructUsing(s => ToModel(s));

            CreateMap<InputFeaturesDto, InputFeaturesModel>();

            // ExternalDoor becomes null for a null or empty string, true for "1", and false for
            // any other text. ActivatedCondition and ResetDelayForShuntTemporarily are not set
            // from the DTO. AfterMap runs after the member mappings, so the delay values it writes
            // are the ones the model keeps.
            CreateMap<InputDto, InputModel>()
                .ForMember(s => s.ExternalDoor,
                           c => c.MapFrom(m => string.IsNullOrEmpty(m.ExternalDoor)
                                        ? (bool?) null
                                        : (m.ExternalDoor == "1" ? true : false)))
                .ForMember(s => s.ActivatedCondition, c => c.Ignore())
                .ForMember(s => s.ResetDelayForShuntTemporarily, c => c.Ignore())
                .ForMember(s=>s.Defined, c=>c.MapFrom(m=>m.Define))
                .ForMember(s => s.GraphicId, c => c.MapFrom(m => m.Graphic))
                .ForMember(s => s.VideoViewId, c => c.MapFrom(m => m.VideoView))
                .ForMember(s=>s.FkMonitorScheduleId, c=>c.MapFrom(m=>m.FKMonitorSchedule))
                .AfterMap((dto, model) => ToModel(dto, model));

            // NoExtendedSchedule, SIACode and Session are ignored, so the model never supplies
            // them and the DTO keeps whatever AutoMapper gives them.
            CreateMap<InputModel, InputDto>()
                .ForMember(s => s.ExternalDoor, c => c.MapFrom(m => m.ExternalDoor.ToNullableOneZero()))
                .ForMember(s => s.NoExtendedSchedule, c => c.Ignore())
                .ForMember(s => s.SIACode, c => c.Ignore())
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s=>s.Define, c=>c.MapFrom(m=>m.Defined))
                .ForMember(s=>s.Graphic, c=>c.MapFrom(m=>m.GraphicId))
                .ForMember(s=>s.VideoView, c=>c.MapFrom(m=>m.VideoViewId))
                .ForMember(s=>s.FKMonitorSchedule, c=>c.MapFrom(m=>m.FkMonitorScheduleId))
                .AfterMap((model, dto) => ToDto(model, dto));


        }

        private static IEnumerable<InputFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items
                   ?.Select(ToModel)
                   ?? Enumerable.Empty<InputFieldModel>();
        }

        /// <summary>
        /// int.Parse on PKDATA throws unless the value is a number. NumberStyles.Any also accepts
        /// surrounding spaces, signs and thousands separators. Items read with
        /// GetItemValueOrDefault and a null default become null when the row lacks them.
        /// </summary>
        private static InputFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            return new InputFieldModel
                   {
                       Id = int.Parse(fields.GetItemValue("PKDATA"),
                                      NumberStyles.Any,
                                      CultureInfo.InvariantCulture),
                       Description = fields.GetItemValue("DESCRIPTION"),
                       Component = ComponentTypeExtensions.TryFrom(fields.GetItemValue("OBJECT")),
                       Description1 = fields.GetItemValue("Description1"),
                       Description2 = fields.GetItemValue("Description2"),
                       InputNumber = fields.GetItemValueOrDefault("Info3", null).ToNullableInt32(),
                       InputCondition = fields.GetItemValueOrDefault("InputCondition", null).ToNullableEnum<NormalConditions>(),
                       CommissioningState = CommissioningStateTypeExtensions.From(fields.GetItemValue("CommissioningState")),
                       ControllerId = fields.GetItemValueOrDefault("FKParent", null).ToNullableInt32(),
                       SiteId = fields.GetItemValueOrDefault("Cluster", null).ToNullableInt32(),
                       State = fields.GetItemValueOrDefault("State", null).ToNullableEnum<StateType>(),
                       GatewayId = fields.GetItemValueOrDefault("Gsi", null).ToNullableInt32(),
                       ConnectionId = fields.GetItemValueOrDefault("Site", null).ToNullableInt32(),
                       ExternalDoor = fields.GetItemValue("ExternalDoor").ToNullableBoolean()
                   };
        }

        /// <summary>
        /// A delay is changed only when the DTO has one; otherwise the model's value is left as it
        /// was. For example, ResponseDelay 25 becomes 250 ms, and NormalReturnDelay 3 becomes 3
        /// seconds.
        /// </summary>
        private static InputModel ToModel(InputDto dto, InputModel model)
        {
            if (dto.ResponseDelay.HasValue)
            {
                model.ResponseDelay = TimeSpan.FromMilliseconds(dto.ResponseDelay.Value*10);
            }

            if (dto.ReturnResponseDelay.HasValue)
            {
                model.ReturnResponseDelay = TimeSpan.FromMilliseconds(dto.ReturnResponseDelay.Value * 10);
            }

            if (dto.NormalReturnDelay.HasValue)
            {
                model.NormalReturnDelay = TimeSpan.FromSeconds(dto.NormalReturnDelay.Value);
            }

            return model;
        }

        /// <summary>
        /// This reverses ToModel. Convert.ToInt32 rounds to the nearest whole number and sends ties
        /// to the even one, so 255 ms gives 25.5 and then 26, while 245 ms gives 24. A
        /// NormalReturnDelay of 2.5 seconds is stored as 2. Values too large for an int throw
        /// OverflowException.
        /// </summary>
        private static InputDto ToDto(InputModel model, InputDto dto)
        {
            dto.FKMonitorSchedule = model.FkMonitorScheduleId;
            if (model.ResponseDelay.HasValue)
            {
                dto.ResponseDelay = Convert.ToInt32(model.ResponseDelay.Value.TotalMilliseconds / 10);
            }

            if (model.ReturnResponseDelay.HasValue)
            {
                dto.ReturnResponseDelay = Convert.ToInt32(model.ReturnResponseDelay.Value.TotalMilliseconds / 10);
            }

            if (model.NormalReturnDelay.HasValue)
            {
                dto.NormalReturnDelay = Convert.ToInt32(model.NormalReturnDelay.Value.TotalSeconds);
            }

            return dto;
        }
    }
}
