/*
 * Registers AutoMapper maps that turn service DTOs into data-root and guard-tour models. Each
 * array DTO becomes a sequence through a static helper that projects its items one by one, and a
 * null DTO or null Items gives an empty sequence rather than null. Data-root items are handed back
 * to Map.Mapper, which needs the item map registered here to produce them. Guard-tour rows are
 * built directly by reading named fields.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.GuardTour;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class GuardTourMapProfile : Profile
    {
        public GuardTourMapProfile()
        {
            // ConstructUsing replaces AutoMapper's own collection handling, so the returned
            // sequence is the helper's lazy projection.
            CreateMap<ArrayOfLightComponentOfDataRootDto, IEnumerable<DataRootModel>>().ConstructUsing(s => DataRootToModel(s));
            CreateMap<LightComponentOfDataRootDto, DataRootModel>()
                .ForMember(s => s.Component, c => c.MapFrom(m => m.Component.Value));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<GuardTourModel>>().ConstructUsing(s => ToModel(s));
        }

        public static IEnumerable<DataRootModel> DataRootToModel(ArrayOfLightComponentOfDataRootDto dto)
        {
            return dto?.Items?.Select(DataRootToModel) ?? Enumerable.Empty<DataRootModel>();
        }

        public static DataRootModel DataRootToModel(LightComponentOfDataRootDto dto)
        {
            // This gives a correct result only if Map.Mapper's configuration includes the
            // LightComponentOfDataRootDto map from this profile.
            return Map.Mapper.Map<DataRootModel>(dto);
        }

        private static IEnumerable<GuardTourModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Select is lazy, so no row is parsed until the caller enumerates the result.
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<GuardTourModel>();
        }

        private static GuardTourModel ToModel(SmartLinkDataRowDto fields)
        {
            return new GuardTourModel()
            {
                Id = Int32.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION")
            };
        }
    }
}
