/*
 * Converts between SmartLink query DTOs and the device association business models through
 * AutoMapper maps registered in the constructor. Raw data rows become field models by reading
 * named columns, and item DTOs become item models by turning their numeric ids into component,
 * sub-component and commissioning-state types. Going to the DTO, item ids are flattened into one
 * comma-separated string; coming back, items are mapped first, then filtered, and the id array is
 * rebuilt from what remains.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping {
  public class DeviceAssociationMapProfile : Profile {
    public DeviceAssociationMapProfile() {
      // ConstructUsing hands the whole conversion to ToModel, so a null DTO or null Items list
      // yields an empty sequence rather than null.
      CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<DeviceAssociationFieldModel>>()
        .ConstructUsing(s => ToModel(s));

      CreateMap<DeviceAssociationItemDto, DeviceAssociationItemModel>()
        .ForMember(s => s.Id, c => c.MapFrom(m => m.ItemID))
        .ForMember(s => s.Component, c => c.MapFrom(m => ComponentTypeExtensions.From(m.ObjectID)))
        .ForMember(s => s.SubComponent, c => c.MapFrom(m => SubComponentTypeExtensions.From(m.SubObjectID)))
        .ForMember(s => s.CommissioningState, c => c.MapFrom(m => CommissioningStateTypeExtensions.From(m.CommissioningState)));

      CreateMap<DeviceAssociationModel, DeviceAssociationDto>()
        .ForMember(s => s.DeviceAssociationItems, c => c.Ignore())
        .ForMember(s => s.Comment, c => c.Ignore())
        .ForMember(s => s.Session, c => c.Ignore())
        .ForMember(s => s.Items, c => c.MapFrom(m => m.ItemIds != null ? String.Join(",", m.ItemIds) : String.Empty));

      // ItemIds is ignored here because AfterMap fills it from the filtered Items, keeping ids and
      // items in step.
      CreateMap<DeviceAssociationDto, DeviceAssociationModel>()
        .ForMember(s => s.Items, c => c.MapFrom(m => m.DeviceAssociationItems))
        .AfterMap((dto, model) => RemoveGhostItems(model))
        .ForMember(s => s.ItemIds, c => c.Ignore());
    }

    public static IEnumerable<DeviceAssociationFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
      => dto?.Items?.Select(ToModel) ?? Enumerable.Empty<DeviceAssociationFieldModel>();

    public static DeviceAssociationFieldModel ToModel(SmartLinkDataRowDto fields)
      => new DeviceAssociationFieldModel {
        Id = Int32.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
        Component = ComponentTypeExtensions.From(fields.GetItemValue("OBJECT")),
        Description = fields.GetItemValue("DESCRIPTION"),
        Description1 = fields.GetItemValueOrDefault("Description1", String.Empty),
        Description2 = fields.GetItemValueOrDefault("Description2", String.Empty),
        CommissioningState = CommissioningStateTypeExtensions.From(fields.GetItemValueOrDefault("CommissioningStateAsParent", String.Empty)),
        ItemCount = fields.ToDictionary().ContainsKey("ItemCount")
          ? (Int32?)Int32.Parse(fields.GetItemValue("ItemCount"), NumberStyles.Any, CultureInfo.InvariantCulture)
          : null
      };

    /// <summary>
    /// Removes items without a component, which are invalid, and rebuilds the item ids from the remaining items
    /// </summary>
    private static void RemoveGhostItems(DeviceAssociationModel model) {
      model.Items = model.Items.Where(association => association.Component != 0).ToList();
      model.ItemIds = model.Items.Select(item => item.Id).ToArray();
    }
  }
}
