/*
 * Converts service collection DTOs into sequences of access level field and template models for
 * AutoMapper. Each collection map hands its source to a static ToModel overload. That overload
 * projects the DTO's Items through the matching per-item ToModel overload and returns an empty
 * sequence when the DTO or its Items is null. The per-item overloads build models either from
 * named cells of a data row or from typed DTO properties.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Maps DTOs to DomainModels
    /// </summary>
    public class AccessLevelMapProfile : Profile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessLevelMapProfile"/> class.
        /// </summary>
        public AccessLevelMapProfile()
        {
            // ConstructUsing makes AutoMapper take the whole destination from ToModel instead of
            // mapping members, so the profile's results match direct ToModel calls.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<AccessLevelFieldModel>>()
                .ConstructUsing(s => ToModel(s));
            
            CreateMap<ArrayOfLightComponentOfAccessLevelDto, IEnumerable<AccessLevelFieldModel>>()
                .ConstructUsing(s => ToModel(s));

            CreateMap<AccessLevelsTemplateListDto, IEnumerable<AccessLevelTemplateModel>>()
                .ConstructUsing(s => ToModel(s));
        }

        /// <summary>
        /// Converts ArrayOfSmartLinkDataRowDto to IEnumerable equivalent
        /// </summary>
        public static IEnumerable<AccessLevelFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Overload resolution picks the SmartLinkDataRowDto item converter from the element
            // type. Select is deferred, so items are converted only when the caller enumerates the
            // result.
            IEnumerable<AccessLevelFieldModel> similarModelItems = dto?.Items?.Select(ToModel);

            // The null-conditional chain yields null when dto or dto.Items is null. Callers
            // therefore always get a sequence, possibly empty, and never null.
            if (similarModelItems == null)
            {
                similarModelItems = Enumerable.Empty<AccessLevelFieldModel>();
            }

            return similarModelItems;
        }

        /// <summary>
        /// Converts ArrayOfLightComponentOfAccessLevelDto to IEnumerable equivalent
        /// </summary>
        public static IEnumerable<AccessLevelFieldModel> ToModel(ArrayOfLightComponentOfAccessLevelDto dto)
        {
            // Same pattern as the row overload, but each item goes through the
            // LightComponentOfAccessLevelDto converter.
            IEnumerable<AccessLevelFieldModel> similarModelItems = dto?.Items?.Select(ToModel);

            if (similarModelItems == null)
            {
                similarModelItems = Enumerable.Empty<AccessLevelFieldModel>();
            }

            return similarModelItems;
        }

        /// <summary>
        /// Converts AccessLevelsTemplateListDto to IEnumerable equivalent
        /// </summary>
        public static IEnumerable<AccessLevelTemplateModel> ToModel(AccessLevelsTemplateListDto dto)
        {
            // Same pattern again, projecting each template DTO to an AccessLevelTemplateModel.
            IEnumerable<AccessLevelTemplateModel> similarModelItems = dto?.Items?.Select(ToModel);

            if (similarModelItems == null)
            {
                similarModelItems = Enumerable.Empty<AccessLevelTemplateModel>();
            }

            return similarModelItems;
        }

        /// <summary>
        /// Converts SmartLinkDataRowDto
        /// </summary>
        public static AccessLevelFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            // Id and Object use ToInt32, while the remaining numeric and boolean cells use
            // nullable conversions. Cell keys are looked up exactly as written, with mixed casing
            // such as "PKDATA" and "Description1". The "Cluster" cell feeds SiteId, "Site" feeds
            // ConnectionId and "GSI" feeds GatewaySiteId.
            return new AccessLevelFieldModel
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                Object = fields.GetItemValue("OBJECT").ToInt32(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValue("Description1"),
                Description2 = fields.GetItemValue("Description2"),
                ParentId = fields.GetItemValue("FkParent").ToNullableInt32(),
                SiteId = fields.GetItemValue("Cluster").ToNullableInt32(),
                ConnectionId = fields.GetItemValue("Site").ToNullableInt32(),
                GatewaySiteId = fields.GetItemValue("GSI").ToNullableInt32(),
                AllValid = fields.GetItemValue("AllValid").ToNullableBoolean()
            };
        }

        /// <summary>
        /// Converts LightComponentOfAccessLevelDto
        /// </summary>
        public static AccessLevelFieldModel ToModel(LightComponentOfAccessLevelDto fields)
        {
            // Object is fixed to the access-level component type rather than read from the DTO.
            // Only four members are set, so the rest keep their defaults.
            return new AccessLevelFieldModel
            {
                Id = fields.Id,
                Object = (int)ComponentType.AccessLevelModel,
                Description = fields.Description,
                Description2 = fields.GetItemValue("DESCRIPTION2")
            };
        }
       
        /// <summary>
        /// Converts SmartLinkDataRowDto
        /// </summary>
        public ContainsLegacyControllersFieldModel ContainsLegacyControllersToModel(SmartLinkDataRowDto fields)
        {
            // Reads the four SHOWWARNING cells as nullable booleans. Unlike the other converters,
            // this one is an instance method.
            return new ContainsLegacyControllersFieldModel
            {
                ShowWarning1 = fields.GetItemValue("SHOWWARNING1").ToNullableBoolean(),
                ShowWarning2 = fields.GetItemValue("SHOWWARNING2").ToNullableBoolean(),
                ShowWarning3 = fields.GetItemValue("SHOWWARNING3").ToNullableBoolean(),
                ShowWarning4 = fields.GetItemValue("SHOWWARNING4").ToNullableBoolean()
            };
        }

        /// <summary>
        /// Converts AccessLevelTemplateDto to an AccessLevelTemplateModel
        /// </summary>
        public static AccessLevelTemplateModel ToModel(AccessLevelTemplateDto fields)
        {
            
            // ExtendedSchedule and ElevatorCab are explicitly cast to bool? to fit the model's
            // nullable flags.
            return new AccessLevelTemplateModel
            {
                DoorId = fields.DoorID,
                Description = fields.Description,
                ExtendedSchedule = (bool?)fields.ExtendedSchedule,
                ElevatorCab = (bool?)fields.ElevatorCab
            };
        }       
        
    }
}
