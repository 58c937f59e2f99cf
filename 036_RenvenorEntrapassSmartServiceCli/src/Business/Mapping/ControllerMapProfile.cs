/*
 * AutoMapper profile that converts controller, module, firmware, reader-driver, door-exit-reader
 * and keypad (KTES) data between transport DTOs and business models. Wrapper DTOs that carry an
 * Items list become model sequences through ConstructUsing and the static helpers below, which map
 * each item one at a time through Map.Mapper. SmartLink data rows are parsed field by field rather
 * than mapped by convention. Members whose names differ on the two sides, such as SiteId and
 * ConnectionId, are mapped explicitly in both directions.
 */
using System;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using ControllerDto = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers.ControllerDto;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class ControllerMapProfile : Profile
    {
        public ControllerMapProfile()
        {
            // ConstructUsing hands the whole wrapper DTO to a helper, so the helper, not
            // AutoMapper's collection handling, builds the resulting sequence.
            CreateMap<ReaderDriversDto, System.Collections.Generic.IEnumerable<ReaderDriverModel>>().ConstructUsing(s => ReaderDriverToModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, System.Collections.Generic.IEnumerable<ControllerFieldModel>>().ConstructUsing(s => ToModel(s));
            CreateMap<DoorExitReaderInfosDto, System.Collections.Generic.IEnumerable<DoorExitReaderInfoModel>>().ConstructUsing(s => DoorExitReaderToModel(s));
            CreateMap<ModuleItemDto, System.Collections.Generic.IEnumerable<ModuleItemModel>>();
            CreateMap<ModuleOSDPItemModel, ModuleOSDPItemDto>().ReverseMap();
            CreateMap<ModuleIoSmartOSDPItemModel, ModuleIoSmartOSDPItemDto>().ReverseMap();
            CreateMap<ControllerItemDto, ControllerItemModel>();
            CreateMap<ControllerItemModel, ControllerItemDto>();

            // The DTO's SiteId carries the model's ConnectionId. The reverse map below maps it
            // back, so both maps must change together to keep round trips lossless.
            CreateMap<ControllerModel, ControllerDto>()
                .ForMember(s => s.SiteId, c => c.MapFrom(m => m.ConnectionId))
                .ForMember(s => s.FkacSchedule, c => c.MapFrom(m => m.FkacSchedule))
                .ForMember(s => s.KtType, c => c.MapFrom(m => m.KtType))
                .ForMember(s => s.RealKtType, c => c.MapFrom(m => m.RealKtType));

            CreateMap<ControllerDto, ControllerModel>()
                .ForMember(s => s.FkacSchedule, c => c.MapFrom(m => m.FkacSchedule))
                .ForMember(s => s.KtType, c => c.MapFrom(m => m.KtType))
                .ForMember(s => s.RealKtType, c => c.MapFrom(m => m.RealKtType))
                .ForMember(s => s.ConnectionId, c => c.MapFrom(m => m.SiteId));

            // Inboard* values become Onboard* values. No reverse map is declared, so this
            // conversion runs only from DTO to model.
            CreateMap<ControllerPropertiesDto, ControllerPropertiesModel>()
                .ForMember(s => s.OnboardDoorMax, c => c.MapFrom(m => m.InboardDoorMax))
                .ForMember(s => s.OnboardRelayMax, c => c.MapFrom(m => m.InboardRelayMax))
                .ForMember(s => s.OnboardInputMax, c => c.MapFrom(m => m.InboardInputMax))
                .ForMember(s => s.OnboardOutputMax, c => c.MapFrom(m => m.InboardOutputMax));

            CreateMap<FirmwaresDto, System.Collections.Generic.IEnumerable<FirmwareModel>>().ConstructUsing(s => FirmwareToModel(s));
            
            // The three tenant keypad keys are turned into strings with ToKtesString. The map from
            // KTESDto back to KtesModel reverses them with ToAsciiKeypadCode, so the two
            // conversions must stay inverse to each other.
            CreateMap<KtesModel, KTESDto>()
                .ForMember(d => d.SiteID, m => m.MapFrom(s => s.ConnectionId))
                .ForMember(dest => dest.KeyAccGrantedByTenant, opt => opt.MapFrom(src => src.KeyAccGrantedByTenant.ToKtesString()))
                .ForMember(dest => dest.KeyAccDeniedByTenant, opt => opt.MapFrom(src => src.KeyAccDeniedByTenant.ToKtesString()))
                .ForMember(dest => dest.KeyAuxRelayByTenant, opt => opt.MapFrom(src => src.KeyAuxRelayByTenant.ToKtesString()));


            CreateMap<KTESDto, KtesModel>()
                .ForMember(d => d.ConnectionId, m => m.MapFrom(s => s.SiteID))
                .ForMember(dest => dest.KeyAccGrantedByTenant, opt => opt.MapFrom(s => s.KeyAccGrantedByTenant.ToAsciiKeypadCode()))
                .ForMember(dest => dest.KeyAccDeniedByTenant, opt => opt.MapFrom(s => s.KeyAccDeniedByTenant.ToAsciiKeypadCode()))
                .ForMember(dest => dest.KeyAuxRelayByTenant, opt => opt.MapFrom(s => s.KeyAuxRelayByTenant.ToAsciiKeypadCode()));
        }
        
        /// <summary>
        /// A null DTO or a null Items list gives an empty sequence, not null. Select is lazy, so
        /// each firmware item is mapped only when the result is enumerated.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<FirmwareModel> FirmwareToModel(FirmwaresDto dto)
            => dto?.Items?.Select(GetFirmwareToModel) ?? Enumerable.Empty<FirmwareModel>();

        public static FirmwareModel GetFirmwareToModel(FirmwareDto dto)
            => Map.Mapper.Map<FirmwareModel>(dto);

        public static System.Collections.Generic.IEnumerable<ReaderDriverModel> ReaderDriverToModel(ReaderDriversDto dto)
            => dto?.Items?.Select(ReaderDriverToModel) ?? Enumerable.Empty<ReaderDriverModel>();

        public static ReaderDriverModel ReaderDriverToModel(ReaderDriverDto dto)
            => Map.Mapper.Map<ReaderDriverModel>(dto);

        public static System.Collections.Generic.IEnumerable<DoorExitReaderInfoModel> DoorExitReaderToModel(DoorExitReaderInfosDto dto)
            => dto?.Items?.Select(DoorExitReaderToModel) ?? Enumerable.Empty<DoorExitReaderInfoModel>();

        public static DoorExitReaderInfoModel DoorExitReaderToModel(DoorExitReaderInfoDto dto)
            => Map.Mapper.Map<DoorExitReaderInfoModel>(dto);

        /// <summary>
        /// Follows the same null-to-empty pattern, turning each data row into a
        /// ControllerFieldModel with the row overload below.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ControllerFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
            => dto?.Items?.Select(ToModel) ?? Enumerable.Empty<ControllerFieldModel>();

        /// <summary>
        /// PKDATA and DESCRIPTION are read without defaults. If PKDATA yields null or text that is
        /// not a number, int.Parse throws. Cluster, GSI and FkParent fall back to "0".
        /// NumberStyles.Any with the invariant culture accepts separators and signs, so "1,234"
        /// parses to 1234 and "(5)" parses to -5.
        /// </summary>
        public static ControllerFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            var controller = new ControllerFieldModel()
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION"),
                SiteId = int.Parse(fields.GetItemValueOrDefault("Cluster", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                GatewayId = int.Parse(fields.GetItemValueOrDefault("GSI", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                ConnectionId = int.Parse(fields.GetItemValueOrDefault("FkParent", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description1 = fields.GetItemValueOrDefault("Description1", string.Empty),
                Description2 = fields.GetItemValueOrDefault("Description2", string.Empty),
                CommissioningStateAsParent = CommissioningStateTypeExtensions.From(fields.GetItemValueOrDefault("CommissioningStateAsParent", string.Empty)),
                Externaltype = fields.GetItemValue("ExternalType").ToNullableInt32()
            };

            // When GetItemValue gives null, KtType stays null. Otherwise Enum.Parse needs a
            // KTTypes member name or number and throws for any other text. SynchronizationType
            // below follows the same rule with AntiPassbackTypes.
            controller.KtType = fields.GetItemValue("KTType") != null ?
                (KTTypes)Enum.Parse(typeof(KTTypes), fields.GetItemValue("KTType")) : default(KTTypes?);
            
            controller.SynchronizationType = fields.GetItemValue("SynchronizationType") != null ?
                (AntiPassbackTypes)Enum.Parse(typeof(AntiPassbackTypes), fields.GetItemValue("SynchronizationType")) : default(AntiPassbackTypes?);

            // A missing Cluster becomes "0", which parses to 0. An explicit "0" gives 0 as well.
            // Either case ends as a null SiteId. GatewayId and ConnectionId keep 0 in the same
            // situation.
            if (controller.SiteId == 0) controller.SiteId = null;

            return controller;
        }
    }
}
