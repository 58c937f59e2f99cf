/*
 * Maps sites between business and query shapes. A ClusterDto becomes a SiteModel and back, with
 * the state converted through StateTypeExtensions, and a string-keyed field dictionary becomes a
 * SiteFieldModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Sites
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public static class SiteModelsMap
    {
        public static SiteModel ToModel(Services.Queries.Clusters.ClusterDto dto)
        {
            SiteModel item =
                new SiteModel
                {
                    Id = dto.Id,
                    State = StateTypeExtensions.From(dto.State),
                    PrimaryName = dto.PrimaryName,
                    SecondaryName = dto.SecondaryName,
                };
            return item;
        }

        public static Services.Queries.Clusters.ClusterDto ToDto(SiteModel model)
        {
            Services.Queries.Clusters.ClusterDto item =
                new Services.Queries.Clusters.ClusterDto
                {
                    Id = model.Id,
                    State = StateTypeExtensions.To(model.State),
                    PrimaryName = model.PrimaryName,
                    SecondaryName = model.SecondaryName,
                };
            return item;
        }

        public static SiteFieldModel ToModel(IDictionary<string,string> fields)
        {
            SiteFieldModel item =
                new SiteFieldModel
                {
                    Id = Int32.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                    Description = fields["DESCRIPTION"],
                    Description2 = fields.GetValueOrDefault("Description2"),
                    CommissioningStateAsParent = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningStateAsParent")),
                };
            return item;
        }
    }
}
