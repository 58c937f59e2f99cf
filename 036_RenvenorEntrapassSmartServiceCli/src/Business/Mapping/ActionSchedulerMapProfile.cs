/*
 * Converts action-scheduler records between the wire DTOs and the client's business models as an
 * AutoMapper profile. A DTO carries dates and times as separate strings, flags as integers, the
 * delay as text and the components as eight numbered foreign keys. An editable model or a display
 * model carries typed values instead. Editable models map both ways, display models map only from
 * the DTO, and the list wrapper is unwrapped item by item through the shared mapper.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ActionScheduler;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Its maps become usable only once AutoMapper has loaded this profile into a configuration.
    /// </summary>
    public class ActionSchedulerMapProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call here only registers a rule; nothing is converted until a mapper runs
        /// it.
        /// </summary>
        public ActionSchedulerMapProfile()
        {
            // The wrapper cannot be mapped member by member, so construction is handed to ToModel,
            // which maps each inner record through the single-item rule below.
            CreateMap<ActionSchedulersDto, IEnumerable<ActionSchedulerModel>>().ConstructUsing(s => ToModel(s));
            // Same wrapper as above, but it yields display items instead of editable ones.
            CreateMap<ActionSchedulersDto, IEnumerable<ActionSchedulerFieldModel>>().ConstructUsing(s => ToFieldModels(s));
            // Reading direction: the date and time strings are joined with a space before parsing,
            // and if both are null the text passed on is just a space. A flag is true only when it
            // equals 1, so 0, 2 or null all give false. An empty or null delay gives null; other
            // text goes to TimeSpan.Parse, which throws on text it cannot read.
            CreateMap<ActionSchedulerDto, ActionSchedulerModel>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.ActionSchedulerID))
                .ForMember(d => d.OperatorId, o => o.MapFrom(s => s.FkActionOperator))
                .ForMember(d => d.ScheduleAction, o => o.MapFrom(s => s.ScheduleAction))
                .ForMember(d => d.ActionComponent1Id, o => o.MapFrom(s => s.FKActionComponent1))
                .ForMember(d => d.ActionComponent2Id, o => o.MapFrom(s => s.FKActionComponent2))
                .ForMember(d => d.ActionComponent3Id, o => o.MapFrom(s => s.FKActionComponent3))
                .ForMember(d => d.ActionComponent4Id, o => o.MapFrom(s => s.FKActionComponent4))
                .ForMember(d => d.ActionComponent5Id, o => o.MapFrom(s => s.FKActionComponent5))
                .ForMember(d => d.ActionComponent6Id, o => o.MapFrom(s => s.FKActionComponent6))
                .ForMember(d => d.ActionComponent7Id, o => o.MapFrom(s => s.FKActionComponent7))
                .ForMember(d => d.ActionComponent8Id, o => o.MapFrom(s => s.FKActionComponent8))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring == 1))
                .ForMember(d => d.RecurringType, o => o.MapFrom(s => RecurringTypeOf(s)))
                .ForMember(d => d.DeleteWhenExpired, o => o.MapFrom(s => s.DeleteWhenExpired == 1))
                .ForMember(d => d.StartDate, o => o.MapFrom(s => string.Format("{0} {1}", s.StartDate, s.StartTime).ToNullableDateTime()))
                .ForMember(d => d.EndDate, o => o.MapFrom(s => string.Format("{0} {1}", s.EndDate, s.EndTime).ToNullableDateTime()))
                .ForMember(d => d.Delay, o => o.MapFrom(s => string.IsNullOrEmpty(s.Delay) ? (TimeSpan?)null : TimeSpan.Parse(s.Delay, CultureInfo.InvariantCulture)));

            // Writing direction: each nullable DateTime is split into an invariant "MM/dd/yyyy"
            // date and a 24-hour "HH:mm:ss" time, and a null value nulls both strings. Booleans
            // become 1 or 0. The delay is written with "hh\:mm\:ss", which keeps only the hours,
            // minutes and seconds components, so 1 h 5 min gives "01:05:00" but 25 h gives
            // "01:00:00".
            CreateMap<ActionSchedulerModel, ActionSchedulerDto>()
                .ForMember(d => d.ActionSchedulerID, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.FkActionOperator, o => o.MapFrom(s => s.OperatorId))
                .ForMember(d => d.ScheduleAction, o => o.MapFrom(s => s.ScheduleAction))
                .ForMember(d => d.FKActionComponent1, o => o.MapFrom(s => s.ActionComponent1Id))
                .ForMember(d => d.FKActionComponent2, o => o.MapFrom(s => s.ActionComponent2Id))
                .ForMember(d => d.FKActionComponent3, o => o.MapFrom(s => s.ActionComponent3Id))
                .ForMember(d => d.FKActionComponent4, o => o.MapFrom(s => s.ActionComponent4Id))
                .ForMember(d => d.FKActionComponent5, o => o.MapFrom(s => s.ActionComponent5Id))
                .ForMember(d => d.FKActionComponent6, o => o.MapFrom(s => s.ActionComponent6Id))
                .ForMember(d => d.FKActionComponent7, o => o.MapFrom(s => s.ActionComponent7Id))
                .ForMember(d => d.FKActionComponent8, o => o.MapFrom(s => s.ActionComponent8Id))
                .ForMember(d => d.StartDate, o => o.MapFrom(s => s.StartDate == null ? null : s.StartDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)))
                .ForMember(d => d.EndDate, o => o.MapFrom(s => s.EndDate == null ? null : s.EndDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)))
                .ForMember(d => d.StartTime, o => o.MapFrom(s => s.StartDate == null ? null : s.StartDate.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture)))
                .ForMember(d => d.EndTime, o => o.MapFrom(s => s.EndDate == null ? null : s.EndDate.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture)))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring ? 1 : 0))
                .ForMember(d => d.DeleteWhenExpired, o => o.MapFrom(s => s.DeleteWhenExpired ? 1 : 0))
                .ForMember(d => d.Delay, o => o.MapFrom(s => s.Delay == null ? null : s.Delay.Value.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture)));

            // Display items take names and the operator name, but no delay or delete flag. Unlike
            // the editable map, a null Recurring stays null here instead of becoming false.
            CreateMap<ActionSchedulerDto, ActionSchedulerFieldModel>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.ActionSchedulerID))
                .ForMember(d => d.Description1, o => o.MapFrom(s => s.PrimaryName))
                .ForMember(d => d.Description2, o => o.MapFrom(s => s.SecondaryName))
                .ForMember(d => d.OperatorName, o => o.MapFrom(s => s.OperatorName))
                .ForMember(d => d.ScheduleAction, o => o.MapFrom(s => s.ScheduleAction))
                .ForMember(d => d.StartDate, o => o.MapFrom(s => string.Format("{0} {1}", s.StartDate, s.StartTime).ToNullableDateTime()))
                .ForMember(d => d.EndDate, o => o.MapFrom(s => string.Format("{0} {1}", s.EndDate, s.EndTime).ToNullableDateTime()))
                .ForMember(d => d.ActionComponent1Id, o => o.MapFrom(s => s.FKActionComponent1))
                .ForMember(d => d.ActionComponent2Id, o => o.MapFrom(s => s.FKActionComponent2))
                .ForMember(d => d.ActionComponent3Id, o => o.MapFrom(s => s.FKActionComponent3))
                .ForMember(d => d.ActionComponent4Id, o => o.MapFrom(s => s.FKActionComponent4))
                .ForMember(d => d.ActionComponent5Id, o => o.MapFrom(s => s.FKActionComponent5))
                .ForMember(d => d.ActionComponent6Id, o => o.MapFrom(s => s.FKActionComponent6))
                .ForMember(d => d.ActionComponent7Id, o => o.MapFrom(s => s.FKActionComponent7))
                .ForMember(d => d.ActionComponent8Id, o => o.MapFrom(s => s.FKActionComponent8))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring == null ? (bool?)null : s.Recurring == 1))
                .ForMember(d => d.RecurringType, o => o.MapFrom(s => RecurringTypeOf(s)));
        }

        /// <summary>
        /// Both reading maps share this so that an absent recurring type stays null instead of
        /// being defaulted.
        /// </summary>
        private static RecurringType? RecurringTypeOf(ActionSchedulerDto dto)
        {
            // The DTO's nullable field holds a wrapper, so the enum sits one Value deeper than
            // usual.
            return dto.RecurringType.HasValue ? dto.RecurringType.Value.Value : (RecurringType?)null;
        }

        /// <summary>
        /// The Select is deferred, so records are mapped only when the result is enumerated, and
        /// again on each enumeration. It goes through the static Map.Mapper, so that mapper must
        /// already include this profile.
        /// </summary>
        private static IEnumerable<ActionSchedulerModel> ToModel(ActionSchedulersDto arg)
        {
            return arg.ActionSchedulers.Select(s => Map.Mapper.Map<ActionSchedulerModel>(s));
        }

        /// <summary>
        /// Same deferred, per-item pattern as ToModel, but it uses the display rule.
        /// </summary>
        private static IEnumerable<ActionSchedulerFieldModel> ToFieldModels(ActionSchedulersDto arg)
        {
            return arg.ActionSchedulers.Select(s => Map.Mapper.Map<ActionSchedulerFieldModel>(s));
        }
    }
}
