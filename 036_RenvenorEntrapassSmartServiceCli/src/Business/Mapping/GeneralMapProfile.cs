/*
 * Registers AutoMapper conversions between wire-format values and model types: date strings and
 * DateTime, whole seconds and TimeSpan, invariant-culture numeric strings and int or long,
 * XML-serializable wrappers and nullable bool or char, and EnumSerializer wrappers and their
 * enums. The constructor only registers maps, and AutoMapper applies them whenever a member of one
 * of these types is mapped, so a pair added here changes every such member map. Most pairs go both
 * ways. Where a wrapper maps to a non-nullable enum, a ConvertUsing call supplies the value used
 * when the wrapper is null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Holds no state; all its work is done in the constructor, which AutoMapper runs when the
    /// profile is added to a mapper configuration.
    /// </summary>
    public class GeneralMapProfile : Profile
    {
        // ReSharper disable once FunctionComplexityOverflow
        public GeneralMapProfile()
        {
            // [2020.03.02] If you add any new type here, please verify RecordsQueryParameters to ensure the new type can be handled when it is used as a custom filtering type.
            CreateMap<string, DateTime>().ConstructUsing(s => s.ToDateTime());
            // The fixed pattern and invariant culture keep the text the same on every machine;
            // seconds are the smallest unit written, so milliseconds are lost on a round trip
            // through string.
            CreateMap<DateTime, string>().ConstructUsing(d => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            CreateMap<string, DateTime?>().ConstructUsing(s => s.ToNullableDateTime());
            // A null DateTime? maps to a null string rather than an empty one.
            CreateMap<DateTime?, string>().ConstructUsing(d => d.HasValue ? d.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : null);

            // Integers are read as whole seconds: 90 becomes a TimeSpan of 1 minute 30 seconds.
            CreateMap<int, TimeSpan>().ConstructUsing(s => TimeSpan.FromSeconds(s));
            // The cast truncates TotalSeconds toward zero, so 90.9 seconds maps back to 90 and the
            // fraction is lost.
            CreateMap<TimeSpan, int>().ConstructUsing(d => (int)d.TotalSeconds);
            CreateMap<int?, TimeSpan?>().ConstructUsing(s => s.HasValue ? TimeSpan.FromSeconds(s.Value) : (TimeSpan?)null);
            CreateMap<TimeSpan?, int?>().ConstructUsing(d => d.HasValue ? (int)d.Value.TotalSeconds : (int?)null);
            // The string is turned into an int by ToNullableInt32, called once for the test and
            // again for the value; when it gives no value the result is a null TimeSpan.
            CreateMap<string, TimeSpan?>().ConstructUsing(s => s.ToNullableInt32().HasValue ? TimeSpan.FromSeconds(s.ToNullableInt32().Value) : (TimeSpan?)null);
            // TotalSeconds is a double here, so unlike the TimeSpan to int map this keeps any
            // fractional part of the seconds.
            CreateMap<TimeSpan?, string>().ConstructUsing(d => d.HasValue ? d.Value.TotalSeconds.ToStringInvariant() : null);
            
            // [2020.10.21] Do not use these mappings, use the ToStringInvariant, or the InvariantCulture in every ToString call instead.
            CreateMap<int, string>().ConstructUsing(d => d.ToString(CultureInfo.InvariantCulture));
            // NumberStyles.Any lets the text carry surrounding spaces, a sign, group separators or
            // a decimal point, so "1,234" gives 1234 and "7.0" gives 7, while "7.5" throws because
            // int has no fraction; an empty string throws FormatException.
            CreateMap<string, int>().ConstructUsing(d => int.Parse((d).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture));
            // Identity map, so an int? member copies to an int? member unchanged, null included.
            CreateMap<int?, int?>().ConstructUsing(d => d);
            CreateMap<int?, string>().ConstructUsing(d => d.HasValue ? d.Value.ToString(CultureInfo.InvariantCulture) : null);
            // Only null or empty give null; a string of spaces passes the check, trims to empty
            // and makes int.Parse throw.
            CreateMap<string, int?>().ConstructUsing(d => string.IsNullOrEmpty(d) ? (int?)null : int.Parse(d.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture));
            // A null int? maps to 0, so a missing value and a real zero look the same afterwards.
            CreateMap<int?, int>().ConstructUsing(d => d.GetValueOrDefault(0));
            CreateMap<int, int?>().ConstructUsing(d => (int?)d);
            // The nullable wrappers convert through casts to and from bool? and char?, so the
            // result follows whatever conversions the wrapper types define.
            CreateMap<BooleanXmlSerializable?, bool?>().ConstructUsing(d => (bool?)d);
            CreateMap<bool?, BooleanXmlSerializable?>().ConstructUsing(d => (BooleanXmlSerializable?)d);
            CreateMap<CharXmlSerializable?, char?>().ConstructUsing(d => (char?)d);
            CreateMap<char?, CharXmlSerializable?>().ConstructUsing(d => (CharXmlSerializable?)d);

            CreateMap<long, string>().ConstructUsing(d => d.ToString(CultureInfo.InvariantCulture));
            // Parsing follows the same rules as the int map above, within the long range.
            CreateMap<string, long>().ConstructUsing(d => long.Parse(d.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture));
            CreateMap<long?, string>().ConstructUsing(d => d.HasValue ? d.Value.ToString(CultureInfo.InvariantCulture) : null);
            // As with int?, only null or empty strings give null.
            CreateMap<string, long?>().ConstructUsing(d => string.IsNullOrEmpty(d) ? (long?)null : long.Parse(d.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture));

            // ConvertUsing makes this lambda produce the whole result, so a null wrapper becomes
            // SystemNames.Global.
            CreateMap<EnumSerializer<SystemNames>?, SystemNames>().ConvertUsing(d => d.GetValueOrDefault(SystemNames.Global));
            CreateMap<SystemNames, EnumSerializer<SystemNames>?>().ConstructUsing(d => (EnumSerializer<SystemNames>?)d);

            // Both targets exist for this enum: a nullable destination keeps a null wrapper as
            // null, while the non-nullable one below falls back to None.
            CreateMap<EnumSerializer<AccessExtendedRights>?, AccessExtendedRights?>().ConstructUsing(d => (AccessExtendedRights?)d);
            CreateMap<AccessExtendedRights?, EnumSerializer<AccessExtendedRights>?>().ConstructUsing(d => (EnumSerializer<AccessExtendedRights>?)d);
            CreateMap<EnumSerializer<AccessExtendedRights>?, AccessExtendedRights>().ConvertUsing(d => d.GetValueOrDefault(AccessExtendedRights.None));
            CreateMap<AccessExtendedRights, EnumSerializer<AccessExtendedRights>?>().ConstructUsing(d => (EnumSerializer<AccessExtendedRights>?)d);

            CreateMap<EnumSerializer<AccessSimpleRights>?, AccessSimpleRights?>().ConstructUsing(d => (AccessSimpleRights?)d);
            CreateMap<AccessSimpleRights?, EnumSerializer<AccessSimpleRights>?>().ConstructUsing(d => (EnumSerializer<AccessSimpleRights>?)d);
            // A null simple-rights wrapper falls back to AccessDenied.
            CreateMap<EnumSerializer<AccessSimpleRights>?, AccessSimpleRights>().ConvertUsing(d => d.GetValueOrDefault(AccessSimpleRights.AccessDenied));
            CreateMap<AccessSimpleRights, EnumSerializer<AccessSimpleRights>?>().ConstructUsing(d => (EnumSerializer<AccessSimpleRights>?)d);

            // The remaining wrapper enums have only nullable pairs, so none of them sets a
            // fallback value for a null wrapper.
            CreateMap<EnumSerializer<AlarmPriorityCalls>?, AlarmPriorityCalls?>().ConstructUsing(d => (AlarmPriorityCalls?)d);
            CreateMap<AlarmPriorityCalls?, EnumSerializer<AlarmPriorityCalls>?>().ConstructUsing(d => (EnumSerializer<AlarmPriorityCalls>?)d);

            CreateMap<EnumSerializer<OutputTypes>?, OutputTypes?>().ConstructUsing(d => (OutputTypes?)d);
            CreateMap<OutputTypes?, EnumSerializer<OutputTypes>?>().ConstructUsing(d => (EnumSerializer<OutputTypes>?)d);

            // A component's state is written as its number: the model's StateType cast to the
            // record's DataComponentState, as the connection map does.
            CreateMap<StateType, EnumSerializer<DataComponentState>>().ConvertUsing(s => (DataComponentState)s);

            // Enum.Parse is case-sensitive here and accepts a member name or a number, so "2"
            // parses even if no member has that value, while an unknown name throws
            // ArgumentException.
            CreateMap<string, KTTypes>().ConvertUsing(d => (KTTypes)Enum.Parse(typeof(KTTypes), d));
            CreateMap<EnumSerializer<OperationModes>?, OperationModes?>().ConstructUsing(d => (OperationModes?)d);
            CreateMap<OperationModes?, EnumSerializer<OperationModes>?>().ConstructUsing(d => (EnumSerializer<OperationModes>?)d);

            // Pairs with the string map above: strings are parsed by name, while the serialized
            // wrapper converts by cast.
            CreateMap<EnumSerializer<KTTypes>?, KTTypes?>().ConstructUsing(d => (KTTypes?)d);
            CreateMap<KTTypes?, EnumSerializer<KTTypes>?>().ConstructUsing(d => (EnumSerializer<KTTypes>?)d);

            CreateMap<EnumSerializer<KtSubTypes>?, KtSubTypes?>().ConstructUsing(d => (KtSubTypes?)d);
            CreateMap<KtSubTypes?, EnumSerializer<KtSubTypes>?>().ConstructUsing(d => (EnumSerializer<KtSubTypes>?)d);

            CreateMap<EnumSerializer<OnOffStates>?, OnOffStates?>().ConstructUsing(d => (OnOffStates?)d);
            CreateMap<OnOffStates?, EnumSerializer<OnOffStates>?>().ConstructUsing(d => (EnumSerializer<OnOffStates>?)d);

            CreateMap<EnumSerializer<Callbacks>?, Callbacks?>().ConstructUsing(d => (Callbacks?)d);
            CreateMap<Callbacks?, EnumSerializer<Callbacks>?>().ConstructUsing(d => (EnumSerializer<Callbacks>?)d);

            CreateMap<EnumSerializer<Protocols>?, Protocols?>().ConstructUsing(d => (Protocols?)d);
            CreateMap<Protocols?, EnumSerializer<Protocols>?>().ConstructUsing(d => (EnumSerializer<Protocols>?)d);

            CreateMap<EnumSerializer<LineTypes>?, LineTypes?>().ConstructUsing(d => (LineTypes?)d);
            CreateMap<LineTypes?, EnumSerializer<LineTypes>?>().ConstructUsing(d => (EnumSerializer<LineTypes>?)d);

            CreateMap<EnumSerializer<InputResistorTypes>?, InputResistorTypes?>().ConstructUsing(d => (InputResistorTypes?)d);
            CreateMap<InputResistorTypes?, EnumSerializer<InputResistorTypes>?>().ConstructUsing(d => (EnumSerializer<InputResistorTypes>?)d);

            CreateMap<EnumSerializer<AntiPassbackTypes>?, AntiPassbackTypes?>().ConstructUsing(d => (AntiPassbackTypes?)d);
            CreateMap<AntiPassbackTypes?, EnumSerializer<AntiPassbackTypes>?>().ConstructUsing(d => (EnumSerializer<AntiPassbackTypes>?)d);

            CreateMap<EnumSerializer<GatewayTypes>?, GatewayTypes?>().ConstructUsing(d => (GatewayTypes?)d);
            CreateMap<GatewayTypes?, EnumSerializer<GatewayTypes>?>().ConstructUsing(d => (EnumSerializer<GatewayTypes>?)d);

            // As with the other nullable pairs, both directions are registered so a record and a
            // model can each be mapped into the other.
            CreateMap<EnumSerializer<SiteAssignationProperties>?, SiteAssignationProperties?>().ConstructUsing(d => (SiteAssignationProperties?)d);
            CreateMap<SiteAssignationProperties?, EnumSerializer<SiteAssignationProperties>?>().ConstructUsing(d => (EnumSerializer<SiteAssignationProperties>?)d);

        }
    }
}
