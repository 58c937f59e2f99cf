/*
 * Configures AutoMapper maps between enrollment DTOs and models in both directions. The list DTO
 * goes through the static ToModel, which maps each item back through Map.Mapper with the maps
 * declared here. Controller maps rename identifiers between the two sides. String-to-enum and
 * bool/string converters cover the text values the DTOs carry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class EnrollmentMapProfile : AutoMapper.Profile
    {
        #region Constructors and Destructors

        public EnrollmentMapProfile()
        {            
            // ConstructUsing hands the whole list to ToModel, so element mapping relies on the
            // EnrollmentDto map on the next line.
            this.CreateMap<EnrollmentListDto,IEnumerable< EnrollmentModel>>().
                ConstructUsing(s => ToModel(s));
            this.CreateMap<EnrollmentDto, EnrollmentModel>();
            
            // StatusItems, Id, Session and State are ignored, so mapping a model back to a DTO
            // leaves those members unset by this map.
            this.CreateMap<EnrollmentModel, EnrollmentDto>().
                ForMember(d => d.StatusItems, m => m.Ignore()).ForMember(d => d.Id, m => m.Ignore()).ForMember(d => d.Session, m => m.Ignore()).ForMember(
                    d => d.State, m => m.Ignore());


            // The names shift between sides: the model's SiteId becomes the DTO's ClusterId, and
            // the model's ConnectionId becomes the DTO's SiteId. The reverse map below must stay
            // its exact mirror.
            this.CreateMap<EnrollmentControllerModel, EnrollmentControllerDto>()
               
                .ForMember(
                    d => d.ClusterId,
                    m =>
                    m.MapFrom(
                        c =>
                        c.SiteId))
                .ForMember(
                    d => d.SiteId,
                    m =>
                    m.MapFrom(
                        c =>
                        c.ConnectionId));

            this.CreateMap<EnrollmentControllerDto, EnrollmentControllerModel>()
                .ForMember(
                    d => d.SiteId,
                    m =>
                    m.MapFrom(
                        c =>
                        c.ClusterId))
                .ForMember(
                    d => d.ConnectionId,
                    m =>
                    m.MapFrom(
                        c =>
                        c.SiteId));
           

            // Enum.Parse is case-sensitive. It throws on a null or unknown name, but a numeric
            // string such as "7" is accepted even if no member has that value. The same applies to
            // the parse maps below.
            this.CreateMap<string, PassedThroughMaster>().ConvertUsing(
              d =>
                  (PassedThroughMaster)
                  Enum.Parse(
                      typeof(PassedThroughMaster),
                      d));

            this.CreateMap<string, EnrollmentConnectionTypes>().ConvertUsing(
                d =>
                (EnrollmentConnectionTypes)
                Enum.Parse(
                    typeof(EnrollmentConnectionTypes),
                    d));

            this.CreateMap<string, IPProtocols>().ConvertUsing(
                d => (IPProtocols)Enum.Parse(typeof(IPProtocols), d));

            this.CreateMap<string, EnrollTypes>()
                .ConvertUsing(
                    d =>
                    (EnrollTypes)Enum.Parse(typeof(EnrollTypes), d));

            this.CreateMap<string, NewSiteConnectionTypes>().ConvertUsing(
              d =>
              (NewSiteConnectionTypes)
              Enum.Parse(
                  typeof(NewSiteConnectionTypes),
                  d));

            // Writes the numeric value rather than the name. A member whose underlying value is 2
            // becomes "2", which Enum.Parse in the reverse map reads back.
            this.CreateMap<NewSiteConnectionTypes, string>().ConvertUsing(
                d =>
                ((int)d).ToStringInvariant());

            // The string form is "1" or "0", matching what the string-to-bool converter below
            // treats as true or false.
            this.CreateMap<bool, string>().ConvertUsing(d => d ? "1" : "0");
            // Null or empty gives false. " 1 " trims and parses to 1, so it gives true. "0" or "2"
            // gives false, and non-numeric text such as "yes" makes int.Parse throw.
            this.CreateMap<string, bool>().ConvertUsing(
                d => !string.IsNullOrEmpty(d) && int.Parse(d.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture) == 1);

            
        }

        #endregion

        #region Methods

        [NotNull]
        public static IEnumerable<EnrollmentModel> ToModel(EnrollmentListDto dto)
        {
            // As with the other list maps, a null dto or null Items yields an empty, lazily mapped
            // sequence.
            return dto?.Items?.Select(d => Map.Mapper.Map<EnrollmentModel>(d))
                ?? Enumerable.Empty<EnrollmentModel>();
        }

       
        #endregion
    }
}
