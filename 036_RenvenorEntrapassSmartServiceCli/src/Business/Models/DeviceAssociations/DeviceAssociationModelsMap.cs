/*
 * Converts between the service's raw shapes and client device-association models. A string field
 * dictionary or association and item DTOs become models, and ToDto turns an association model back
 * into a DTO. Text codes go through the matching From/To helpers, and numbers are parsed with the
 * invariant culture. The association mapper reuses the item mappers for its nested items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.DeviceAssociations;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations
{
    public static class DeviceAssociationModelsMap
    {
        /// <summary>
        /// PKDATA, OBJECT and DESCRIPTION are read with the indexer, so each must be present.
        /// NumberStyles.Any allows group separators, so "1,234" parses to 1234.
        /// </summary>
        public static DeviceAssociationFieldModel ToModel(IDictionary<string, string> fields)
        {
            var result = new DeviceAssociationFieldModel
            {
                Id = int.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = ComponentTypeExtensions.From(fields["OBJECT"]),
                Description = fields["DESCRIPTION"],
                Description1 = fields.GetValueOrDefault("Description1"),
                Description2 = fields.GetValueOrDefault("Description2"),
                CommissioningState = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningStateAsParent"))
            };

            // ItemCount is null only when the key is missing; an empty or non-numeric value makes
            // int.Parse throw.
            result.ItemCount = fields.ContainsKey("ItemCount")
                                   ? new Int32?(int.Parse(fields["ItemCount"], NumberStyles.Any, CultureInfo.InvariantCulture))
                                   : default(Int32?);
                                   
            return result;
        }

        public static DeviceAssociationModel ToModel(DeviceAssociationDto dto)
        {
            return new DeviceAssociationModel
            {
                Id = dto.Id,
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                ItemIds = dto.Items?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                             .Select(id => int.Parse(id.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture))
                             .ToArray(),
                State = StateTypeExtensions.From(dto.State),
                CommissioningStateAsParent = CommissioningStateTypeExtensions.From(dto.CommissioningStateAsParent),
                Items = ToModel((IEnumerable<DeviceAssociationItemDto>)dto.DeviceAssociationItems)?.ToArray()
            };
        }

        /// <summary>
        /// Only Id, the two names, the item ids and State are written back. ItemIds [3, 7, 12]
        /// becomes "3,7,12", and null becomes an empty string.
        /// </summary>
        public static DeviceAssociationDto ToDto(DeviceAssociationModel model)
        {
            return new DeviceAssociationDto
            {
                Id = model.Id,
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                Items = string.Join(",", model.ItemIds ?? Enumerable.Empty<int>()),
                State = StateTypeExtensions.To(model.State)
            };
        }

        public static IEnumerable<DeviceAssociationItemModel> ToModel(IEnumerable<DeviceAssociationItemDto> dto)
        {
            return dto?.Select(ToModel);
        }

        public static DeviceAssociationItemModel ToModel(DeviceAssociationItemDto dto)
        {
            return new DeviceAssociationItemModel
            {
                Id = dto.Id,
                Description = dto.Description,
                Component = ComponentTypeExtensions.From(dto.ObjectId),
                SubComponent = SubComponentTypeExtensions.From(dto.SubObjectId),
                CommissioningState = CommissioningStateTypeExtensions.From(dto.CommissioningState)
            };
        }
    }
}
