/*
 * AutoMapper profile that turns commissioning query DTOs into business models and models back into
 * DTOs. Each item in a collection DTO goes through the static ToModel helpers, which call
 * Map.Mapper, so that mapper must already hold this profile's maps.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class CommissioningMapProfile : Profile
    {
        public CommissioningMapProfile()
        {
            CreateMap<CommissioningsDto, IEnumerable<CommissioningModel>>().ConstructUsing(s => ToModel(s));

            // For the model-to-DTO direction, CommentAppend, InformationAppend, Session and Id are
            // not filled from the model and keep their DTO defaults.
            CreateMap<CommissioningModel, CommissioningDto>()
                .ForMember(s => s.State, c => c.MapFrom(m => m.State))
                .ForMember(s => s.CommissioningState, c => c.MapFrom(m => m.CommissioningState))
                .ForMember(s => s.CommentAppend, c => c.Ignore())
                .ForMember(s => s.InformationAppend, c => c.Ignore())
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.Id, c => c.Ignore())
                ;
        }

        /// <summary>
        /// A null dto or null Items gives an empty sequence. Otherwise ToArray runs the mapping
        /// once, here, instead of on every later enumeration.
        /// </summary>
        public static IEnumerable<CommissioningModel> ToModel(CommissioningsDto dto) => dto?.Items?.Select(ToModel).ToArray() ?? Enumerable.Empty<CommissioningModel>();

        public static CommissioningModel ToModel(CommissioningDto dto) => ToModel<CommissioningModel>(dto);

        private static TModel ToModel<TModel>(CommissioningDto dto) where TModel : CommissioningModel, new() => Map.Mapper.Map<TModel>(dto);
    }
}
