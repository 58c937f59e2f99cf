/*
 * Maps generic archival data rows into ArchivalDataModel sequences for web popup alarms. Each row
 * is read by column name, and a null array or a null item list yields an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping;

public class GetArchivalDataMapProfile: Profile
{
    public GetArchivalDataMapProfile()
    {
        CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ArchivalDataModel>>()
            .ConstructUsing(s => ToModel(s));
    }

    public static IEnumerable<ArchivalDataModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
    {
        return dto?.Items?.Select(ToModel)
               ?? Enumerable.Empty<ArchivalDataModel>();
    }
    
    /// <summary>
    /// ArchivalCount uses the non-nullable ToInt32, and the STATE text becomes a display type
    /// through WebPopupAlarmStateDisplayTypeExtensions.From.
    /// </summary>
    public static ArchivalDataModel ToModel(SmartLinkDataRowDto fields)
    {
        return new ArchivalDataModel()
        {
            ArchivalCount = fields.GetItemValue("ARCHIVALCOUNT").ToInt32(),
            ArchivalId = fields.GetItemValue("ARCHIVALID"),
            AlarmState = WebPopupAlarmStateDisplayTypeExtensions.From(fields.GetItemValue("STATE")),
            Comment = fields.GetItemValue("COMMENT"),
        };
    }
}
