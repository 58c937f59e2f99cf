/*
 * Builds a CsvHelper class map that ties each column of a card-holder CSV row to a property of
 * CsvCardModel or of its nested Model, purely by column position. Each fixed column strips
 * surrounding double quotes from its text. Typed columns go through TryParse, so empty or
 * unparsable text becomes null, or 0 for the id. After these counter-driven mappings, MapField
 * adds further columns whose position and header come from the CardModelMapFields enum, through
 * GetResource. The Salto-related columns join only if the current operator has Salto configured
 * when the constructor runs, so the column layout is fixed per map instance.
 */
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.CsvModelMap
{
    using CsvHelper.Configuration;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Describes the CSV layout for card records, column by column; everything is registered in the
    /// constructor, and CsvHelper uses the map when reading or writing CsvCardModel rows.
    /// </summary>
    public sealed class CsvCardModelMap : ClassMap<CsvCardModel>

    {
        /// <summary>
        /// Registers the mappings in column order: 106 columns by counter, positions 0 to 105, then
        /// CardAccessGroup and the optional Salto columns at enum-defined positions.
        /// </summary>
        public CsvCardModelMap()
        {
            // Running column counter; each Index(index++) takes the current value and then
            // advances it. The literal passed to GetField in the same mapping must equal that
            // value, so inserting a mapping here shifts every later Index but none of the later
            // GetField literals.
            int index = 0;
            // Map properties.
            Map(m => m.TransactionCode).Index(index++).ConvertUsing(row => row.GetField(0)?.Trim('"'));
            // The null-conditional means a null field gives a null CardNumber instead of an
            // exception; Trim('"') removes quote characters only at the two ends, so a value such
            // as "12""34" keeps its inner quotes.
            Map(m => m.Model.CardNumber).Index(index++).ConvertUsing(row => row.GetField(1)?.Trim('"'));
            // From here the plain text columns call Trim directly, so they rely on GetField
            // handing back a string for that position.
            Map(m => m.Model.UserName).Index(index++).ConvertUsing(row => row.GetField(2).Trim('"'));
            // CardInfo1 to CardInfo40 fill columns 3 through 42 in order; for example CardInfo40
            // is the 43rd mapping, so the counter and its GetField literal are both 42.
            Map(m => m.Model.CardInfo1).Index(index++).ConvertUsing(row => row.GetField(3).Trim('"'));
            Map(m => m.Model.CardInfo2).Index(index++).ConvertUsing(row => row.GetField(4).Trim('"'));
            Map(m => m.Model.CardInfo3).Index(index++).ConvertUsing(row => row.GetField(5).Trim('"'));
            Map(m => m.Model.CardInfo4).Index(index++).ConvertUsing(row => row.GetField(6).Trim('"'));
            Map(m => m.Model.CardInfo5).Index(index++).ConvertUsing(row => row.GetField(7).Trim('"'));
            Map(m => m.Model.CardInfo6).Index(index++).ConvertUsing(row => row.GetField(8).Trim('"'));
            Map(m => m.Model.CardInfo7).Index(index++).ConvertUsing(row => row.GetField(9).Trim('"'));
            Map(m => m.Model.CardInfo8).Index(index++).ConvertUsing(row => row.GetField(10).Trim('"'));
            Map(m => m.Model.CardInfo9).Index(index++).ConvertUsing(row => row.GetField(11).Trim('"'));
            Map(m => m.Model.CardInfo10).Index(index++).ConvertUsing(row => row.GetField(12).Trim('"'));
            Map(m => m.Model.CardInfo11).Index(index++).ConvertUsing(row => row.GetField(13).Trim('"'));
            Map(m => m.Model.CardInfo12).Index(index++).ConvertUsing(row => row.GetField(14).Trim('"'));
            Map(m => m.Model.CardInfo13).Index(index++).ConvertUsing(row => row.GetField(15).Trim('"'));
            Map(m => m.Model.CardInfo14).Index(index++).ConvertUsing(row => row.GetField(16).Trim('"'));
            Map(m => m.Model.CardInfo15).Index(index++).ConvertUsing(row => row.GetField(17).Trim('"'));
            Map(m => m.Model.CardInfo16).Index(index++).ConvertUsing(row => row.GetField(18).Trim('"'));
            Map(m => m.Model.CardInfo17).Index(index++).ConvertUsing(row => row.GetField(19).Trim('"'));
            Map(m => m.Model.CardInfo18).Index(index++).ConvertUsing(row => row.GetField(20).Trim('"'));
            Map(m => m.Model.CardInfo19).Index(index++).ConvertUsing(row => row.GetField(21).Trim('"'));
            Map(m => m.Model.CardInfo20).Index(index++).ConvertUsing(row => row.GetField(22).Trim('"'));
            Map(m => m.Model.CardInfo21).Index(index++).ConvertUsing(row => row.GetField(23).Trim('"'));
            Map(m => m.Model.CardInfo22).Index(index++).ConvertUsing(row => row.GetField(24).Trim('"'));
            Map(m => m.Model.CardInfo23).Index(index++).ConvertUsing(row => row.GetField(25).Trim('"'));
            Map(m => m.Model.CardInfo24).Index(index++).ConvertUsing(row => row.GetField(26).Trim('"'));
            Map(m => m.Model.CardInfo25).Index(index++).ConvertUsing(row => row.GetField(27).Trim('"'));
            Map(m => m.Model.CardInfo26).Index(index++).ConvertUsing(row => row.GetField(28).Trim('"'));
            Map(m => m.Model.CardInfo27).Index(index++).ConvertUsing(row => row.GetField(29).Trim('"'));
            Map(m => m.Model.CardInfo28).Index(index++).ConvertUsing(row => row.GetField(30).Trim('"'));
            Map(m => m.Model.CardInfo29).Index(index++).ConvertUsing(row => row.GetField(31).Trim('"'));
            Map(m => m.Model.CardInfo30).Index(index++).ConvertUsing(row => row.GetField(32).Trim('"'));
            Map(m => m.Model.CardInfo31).Index(index++).ConvertUsing(row => row.GetField(33).Trim('"'));
            Map(m => m.Model.CardInfo32).Index(index++).ConvertUsing(row => row.GetField(34).Trim('"'));
            Map(m => m.Model.CardInfo33).Index(index++).ConvertUsing(row => row.GetField(35).Trim('"'));
            Map(m => m.Model.CardInfo34).Index(index++).ConvertUsing(row => row.GetField(36).Trim('"'));
            Map(m => m.Model.CardInfo35).Index(index++).ConvertUsing(row => row.GetField(37).Trim('"'));
            Map(m => m.Model.CardInfo36).Index(index++).ConvertUsing(row => row.GetField(38).Trim('"'));
            Map(m => m.Model.CardInfo37).Index(index++).ConvertUsing(row => row.GetField(39).Trim('"'));
            Map(m => m.Model.CardInfo38).Index(index++).ConvertUsing(row => row.GetField(40).Trim('"'));
            Map(m => m.Model.CardInfo39).Index(index++).ConvertUsing(row => row.GetField(41).Trim('"'));
            Map(m => m.Model.CardInfo40).Index(index++).ConvertUsing(row => row.GetField(42).Trim('"'));
            // StartDate is the first parsed column; DateTime.TryParse follows the current
            // culture's date format, so the same text can parse on one machine and become null on
            // another.
            Map(m => m.Model.StartDate).Index(index++).ConvertUsing(
                row =>
                {
                    // A null field reaches TryParse as null, which returns false, so both a
                    // missing value and bad text end as a null StartDate.
                    if (DateTime.TryParse(row.GetField(43)?.Trim('"'), out DateTime startDateTime))
                        return startDateTime;
                    return null;
                });
            // bool.TryParse accepts only "True" or "False", in any letter case and with
            // surrounding white space; text like "1" or "yes" becomes null rather than true.
            Map(m => m.Model.UsingEndDate).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(44)?.Trim('"'), out bool usingEndDate))
                        return usingEndDate;
                    return null;
                });
            // EndDate sits right after its UsingEndDate flag at column 45; the two are read
            // independently, and nothing here ties one to the other.
            Map(m => m.Model.EndDate).Index(index++).ConvertUsing(
                row =>
                {
                    if (DateTime.TryParse(row.GetField(45)?.Trim('"'), out DateTime endDateTime))
                        return endDateTime;
                    return null;
                });
            // Reads the overall card state as a nullable enum; a value that does not parse leaves
            // the state null instead of a default member.
            Map(m => m.Model.CardState).Index(index++).ConvertUsing(
                row =>
                {
                    // Enum.TryParse matches member names case-sensitively and also accepts numeric
                    // text such as "2"; the parsed CardStates value is then cast to CardStateType
                    // by its underlying number, so the two enums must keep matching numbers.
                    if (Enum.TryParse(row.GetField(46)?.Trim('"'), out CardStates cardState))
                        return (CardStateType?)cardState;
                    return null;
                });
            // The textual form of the state is read as its own column and is not derived from the
            // parsed CardState above.
            Map(m => m.Model.CardStateAsString).Index(index++).ConvertUsing(row => row.GetField(47).Trim('"'));
            // Trace is parsed with the same nullable-boolean rule as the other flag columns.
            Map(m => m.Model.Trace).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(48)?.Trim('"'), out bool trace))
                        return trace;
                    return null;
                });
            // SupervisorLevel is kept as trimmed text without parsing.
            Map(m => m.Model.SupervisorLevel).Index(index++).ConvertUsing(row => row.GetField(49).Trim('"'));
            // WaitForKeypad follows the same rule: "true" or "FALSE" parse, anything else gives
            // null.
            Map(m => m.Model.WaitForKeypad).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(50)?.Trim('"'), out bool waitForKeypad))
                        return waitForKeypad;
                    return null;
                });
            // Nip stays text, so a value with leading zeros such as "0042" keeps them.
            Map(m => m.Model.Nip).Index(index++).ConvertUsing(row => row.GetField(51).Trim('"'));
            // Multi-line comments are stored on one CSV line with the four characters backslash,
            // r, backslash, n; this turns each such sequence back into a real carriage return and
            // line feed, so "a\r\nb" becomes two lines.
            Map(m => m.Model.Comment).Index(index++).ConvertUsing(row => row.GetField(52).Trim('"').Replace("\\r\\n", "\r\n"));
            // CardType and CardFilter are kept as trimmed text; the null-conditional lets a null
            // field pass through as null.
            Map(m => m.Model.CardType).Index(index++).ConvertUsing(row => row.GetField(53)?.Trim('"'));
            Map(m => m.Model.CardFilter).Index(index++).ConvertUsing(row => row.GetField(54)?.Trim('"'));
            // The negated check gives the same result as the other parsers: "12" becomes 12, while
            // empty or non-numeric text becomes null.
            Map(m => m.Model.Badging).Index(index++).ConvertUsing(
                row =>
                {
                    if (!int.TryParse(row.GetField(55)?.Trim('"'), out int badging))
                        return null;
                    return badging;
                });
            // ExtendedDelay and PriviledgeOperation use the nullable-boolean rule at columns 56
            // and 57.
            Map(m => m.Model.ExtendedDelay).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(56)?.Trim('"'), out bool extendedDelay))
                        return extendedDelay;
                    return null;
                });
            Map(m => m.Model.PriviledgeOperation).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(57)?.Trim('"'), out bool privilegeOperation))
                        return privilegeOperation;
                    return null;
                });
            // Creation date, last modification date and modification count are carried as trimmed
            // text and are not parsed here.
            Map(m => m.Model.CreationDate).Index(index++).ConvertUsing(row => row.GetField(58)?.Trim('"'));
            Map(m => m.Model.LastModificationDate).Index(index++).ConvertUsing(row => row.GetField(59)?.Trim('"'));
            Map(m => m.Model.ModificationCount).Index(index++).ConvertUsing(row => row.GetField(60)?.Trim('"'));
            // DisablePassback and DeleteOnExpired, at columns 61 and 62, become null unless the
            // text is a boolean literal.
            Map(m => m.Model.DisablePassback).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(61)?.Trim('"'), out bool disablePassback))
                        return disablePassback;
                    return null;
                });
            Map(m => m.Model.DeleteOnExpired).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(62)?.Trim('"'), out bool deleteOnExpired))
                        return deleteOnExpired;
                    return null;
                });
            // CardNumber1 to CardNumber5 take columns 63 to 67; each of the following five-column
            // groups keeps the same 1-to-5 order for its per-number setting.
            Map(m => m.Model.CardNumber1).Index(index++).ConvertUsing(row => row.GetField(63)?.Trim('"'));
            Map(m => m.Model.CardNumber2).Index(index++).ConvertUsing(row => row.GetField(64)?.Trim('"'));
            Map(m => m.Model.CardNumber3).Index(index++).ConvertUsing(row => row.GetField(65)?.Trim('"'));
            Map(m => m.Model.CardNumber4).Index(index++).ConvertUsing(row => row.GetField(66)?.Trim('"'));
            Map(m => m.Model.CardNumber5).Index(index++).ConvertUsing(row => row.GetField(67)?.Trim('"'));
            // DisplayCardNumber1 to DisplayCardNumber5 take columns 68 to 72.
            Map(m => m.Model.DisplayCardNumber1).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(68)?.Trim('"'), out bool displayCardNumber1))
                        return displayCardNumber1;
                    return null;
                });
            Map(m => m.Model.DisplayCardNumber2).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(69)?.Trim('"'), out bool displayCardNumber2))
                        return displayCardNumber2;
                    return null;
                });
            Map(m => m.Model.DisplayCardNumber3).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(70)?.Trim('"'), out bool displayCardNumber3))
                        return displayCardNumber3;
                    return null;
                });
            Map(m => m.Model.DisplayCardNumber4).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(71)?.Trim('"'), out bool displayCardNumber4))
                        return displayCardNumber4;
                    return null;
                });
            Map(m => m.Model.DisplayCardNumber5).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(72)?.Trim('"'), out bool displayCardNumber5))
                        return displayCardNumber5;
                    return null;
                });
            // UsingEndDate1 to UsingEndDate5 take columns 73 to 77, one flag per secondary card
            // number.
            Map(m => m.Model.UsingEndDate1).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(73)?.Trim('"'), out bool usingEndDate1))
                        return usingEndDate1;
                    return null;
                });
            Map(m => m.Model.UsingEndDate2).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(74)?.Trim('"'), out bool usingEndDate2))
                        return usingEndDate2;
                    return null;
                });
            Map(m => m.Model.UsingEndDate3).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(75)?.Trim('"'), out bool usingEndDate3))
                        return usingEndDate3;
                    return null;
                });
            Map(m => m.Model.UsingEndDate4).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(76)?.Trim('"'), out bool usingEndDate4))
                        return usingEndDate4;
                    return null;
                });
            Map(m => m.Model.UsingEndDate5).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(77)?.Trim('"'), out bool usingEndDate5))
                        return usingEndDate5;
                    return null;
                });
            // EndDate1 to EndDate5 take columns 78 to 82 and are parsed with current-culture
            // rules, like StartDate.
            Map(m => m.Model.EndDate1).Index(index++).ConvertUsing(
                row =>
                {
                    if (DateTime.TryParse(row.GetField(78)?.Trim('"'), out DateTime endDate1))
                        return endDate1;
                    return null;
                });
            Map(m => m.Model.EndDate2).Index(index++).ConvertUsing(
                row =>
                {
                    if (DateTime.TryParse(row.GetField(79)?.Trim('"'), out DateTime endDate2))
                        return endDate2;
                    return null;
                });
            Map(m => m.Model.EndDate3).Index(index++).ConvertUsing(
                row =>
                {
                    if (DateTime.TryParse(row.GetField(80)?.Trim('"'), out DateTime endDate3))
                        return endDate3;
                    return null;
                });
            Map(m => m.Model.EndDate4).Index(index++).ConvertUsing(
                row =>
                {
                    if (DateTime.TryParse(row.GetField(81)?.Trim('"'), out DateTime endDate4))
                        return endDate4;
                    return null;
                });
            Map(m => m.Model.EndDate5).Index(index++).ConvertUsing(
                row =>
                {
                    if (DateTime.TryParse(row.GetField(82)?.Trim('"'), out DateTime endDate5))
                        return endDate5;
                    return null;
                });
            // Trace1 to Trace5 take columns 83 to 87.
            Map(m => m.Model.Trace1).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(83)?.Trim('"'), out bool trace1))
                        return trace1;
                    return null;
                });
            Map(m => m.Model.Trace2).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(84)?.Trim('"'), out bool trace2))
                        return trace2;
                    return null;
                });
            Map(m => m.Model.Trace3).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(85)?.Trim('"'), out bool trace3))
                        return trace3;
                    return null;
                });
            Map(m => m.Model.Trace4).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(86)?.Trim('"'), out bool trace4))
                        return trace4;
                    return null;
                });
            Map(m => m.Model.Trace5).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(87)?.Trim('"'), out bool trace5))
                        return trace5;
                    return null;
                });
            // CardState1 to CardState5 take columns 88 to 92 and parse into CardNumberStates,
            // which is returned without the enum-to-enum cast used for the main CardState.
            Map(m => m.Model.CardState1).Index(index++).ConvertUsing(
                row =>
                {
                    if (Enum.TryParse(row.GetField(88)?.Trim('"'), out CardNumberStates cardState1))
                        return cardState1;
                    return null;
                });
            Map(m => m.Model.CardState2).Index(index++).ConvertUsing(
                row =>
                {
                    if (Enum.TryParse(row.GetField(89)?.Trim('"'), out CardNumberStates cardState2))
                        return cardState2;
                    return null;
                });
            Map(m => m.Model.CardState3).Index(index++).ConvertUsing(
                row =>
                {
                    if (Enum.TryParse(row.GetField(90)?.Trim('"'), out CardNumberStates cardState3))
                        return cardState3;
                    return null;
                });
            Map(m => m.Model.CardState4).Index(index++).ConvertUsing(
                row =>
                {
                    if (Enum.TryParse(row.GetField(91)?.Trim('"'), out CardNumberStates cardState4))
                        return cardState4;
                    return null;
                });
            Map(m => m.Model.CardState5).Index(index++).ConvertUsing(
                row =>
                {
                    if (Enum.TryParse(row.GetField(92)?.Trim('"'), out CardNumberStates cardState5))
                        return cardState5;
                    return null;
                });
            // BadgeRequest and BadgeActivate take columns 93 and 94 as nullable booleans.
            Map(m => m.Model.BadgeRequest).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(93)?.Trim('"'), out bool badgeRequest))
                        return badgeRequest;
                    return null;
                });
            Map(m => m.Model.BadgeActivate).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(94)?.Trim('"'), out bool badgeActivate))
                        return badgeActivate;
                    return null;
                });
            // The card-count block runs from column 95 to 101: four flags, two integers and then
            // two more flags.
            Map(m => m.Model.UsingCardCount).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(95)?.Trim('"'), out bool usingCardCount))
                        return usingCardCount;
                    return null;
                });
            Map(m => m.Model.CardCountUpdate).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(96)?.Trim('"'), out bool cardCountUpdate))
                        return cardCountUpdate;
                    return null;
                });
            // CardCountValue becomes null when its text is not an integer; int.TryParse also
            // rejects numbers beyond the int range, such as "3000000000".
            Map(m => m.Model.CardCountValue).Index(index++).ConvertUsing(
                row =>
                {
                    if (!int.TryParse(row.GetField(97)?.Trim('"'), out int cardCountValue))
                        return null;
                    return cardCountValue;
                });
            // CardCountReach takes column 98 with the same integer-or-null rule.
            Map(m => m.Model.CardCountReach).Index(index++).ConvertUsing(
                row =>
                {
                    if (!int.TryParse(row.GetField(98)?.Trim('"'), out int cardCountReach))
                        return null;
                    return cardCountReach;
                });
            // CardCountReset, ExpiredCardCount and ManualCardCount take columns 99 to 101.
            Map(m => m.Model.CardCountReset).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(99)?.Trim('"'), out bool cardCountReset))
                        return cardCountReset;
                    return null;
                });
            Map(m => m.Model.ExpiredCardCount).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(100)?.Trim('"'), out bool expiredCardCount))
                        return expiredCardCount;
                    return null;
                });
            Map(m => m.Model.ManualCardCount).Index(index++).ConvertUsing(
                row =>
                {
                    if (bool.TryParse(row.GetField(101)?.Trim('"'), out bool manualCardCount))
                        return manualCardCount;
                    return null;
                });
            // Session is a property of CsvCardModel itself, not of the nested Model, and is kept
            // as text.
            Map(m => m.Session).Index(index++).ConvertUsing(row => row.GetField(102)?.Trim('"'));
            // Unlike the other numeric columns, Id falls back to 0 instead of null, so a row with
            // an empty or non-numeric id comes out with Id 0.
            Map(m => m.Model.Id).Index(index++).ConvertUsing(
                row =>
                {
                    if (int.TryParse(row.GetField(103)?.Trim('"'), out int id))
                        return id;
                    return 0;
                });
            // State and UserPicture, at columns 104 and 105, are the last counter-driven mappings;
            // after UserPicture the counter stands at 106 and is not used again.
            Map(m => m.State).Index(index++).ConvertUsing(row => row.GetField(104)?.Trim('"'));
            Map(m => m.UserPicture).Index(index++).ConvertUsing(row => row.GetField(105)?.Trim('"'));
            // This column's position comes from the enum value of CardAccessGroup, not from the
            // index counter.
            MapField(m => m.Model.CardAccessGroup, CardModelMapFields.CardAccessGroup);
            // Adds the Salto columns only under the configuration check inside MapSaltoFields,
            // after every fixed column and CardAccessGroup have been registered.
            MapSaltoFields();
        }

        /// <summary>
        /// Looks up the header text for an enum member by using its name as the resource key; for
        /// example CardModelMapFields.Office looks up "Office". ResourceManager resolves it for the
        /// current UI culture and returns null when no entry matches.
        /// </summary>
        private string GetResource(CardModelMapFields resource)
        {
            return SR.ResourceManager.GetString(resource.ToString());
        }

        /// <summary>
        /// Maps each Salto user setting to the column given by its CardModelMapFields value.
        /// </summary>
        private void MapSaltoFields()
        {
            // The check runs once, while the map is built, so an operator without Salto gets a map
            // with none of these columns; ApplicationContext.Current must already hold a
            // SmartService with an Operator at that point.
            if (ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured)
            {
                // Some enum names differ from the property they fill, such as EnableAuditorForKey
                // for AuditOpenings; the enum name is what selects both the column and the header
                // text.
                MapField(m => m.Model.SaltoDBUser.CalendarID, CardModelMapFields.Calendar);
                MapField(m => m.Model.SaltoDBUser.AuditOpenings, CardModelMapFields.EnableAuditorForKey);
                MapField(m => m.Model.SaltoDBUser.KeyExpirationDifferentFromUserExpiration, CardModelMapFields.EnabledRevalidationOKKeyExpiration);
                MapField(m => m.Model.SaltoDBUser.Office, CardModelMapFields.Office);
                MapField(m => m.Model.SaltoDBUser.OverrideLockdown, CardModelMapFields.OverrideLockdown);
                MapField(m => m.Model.SaltoDBUser.OverridePrivacy, CardModelMapFields.OverridePrivacy);
                MapField(m => m.Model.SaltoDBUser.KeyRevalidationUpdatePeriod, CardModelMapFields.UpdatePeriod);
                MapField(m => m.Model.SaltoDBUser.KeyRevalidationUnitOfUpdatePeriod, CardModelMapFields.UpdatePeriodUnit);
                // Passing false skips the integer attempt, so a phone number like "0451" is kept
                // as that exact text rather than becoming 451.
                MapField(m => m.Model.SaltoDBUser.PhoneNumber, CardModelMapFields.PhoneNumber, false);
                MapField(m => m.Model.SaltoDBUser.PINEnabled, CardModelMapFields.PINEnabled);
                MapField(m => m.Model.SaltoDBUser.UseAntipassback, CardModelMapFields.UseAntipassback);
                MapField(m => m.Model.SaltoDBUser.LockdownEnabled, CardModelMapFields.SetLockdown);
                // UseADA is filled from the UseExtendedOpeningTime column; as with the others, the
                // enum member decides the position.
                MapField(m => m.Model.SaltoDBUser.UseADA, CardModelMapFields.UseExtendedOpeningTime);

            }

        }

        /// <summary>
        /// Registers one column whose position and header both come from the enum: Index and
        /// GetField use the same integer value, and Name uses the localized text from GetResource.
        /// The header name is set only for these enum-driven columns, not for the counter-driven
        /// ones.
        /// </summary>
        private void MapField<TMember>(System.Linq.Expressions.Expression<Func<CsvCardModel, TMember>> expression, CardModelMapFields field, bool iSIntValue = true)
        {
            // Because the position comes from the enum value, these columns do not depend on how
            // many counter-driven mappings come before them, but two members with the same number
            // would read the same field.
            Map(expression).Name(GetResource(field)).Index((int)field).ConvertUsing(row =>
            {
                // Reads the field at the enum position and removes surrounding quotes; a null
                // field stays null through the null-conditional.
                string value = row.GetField((int)field)?.Trim('"');
                // A missing column or an empty field leaves the member at its type default (null
                // for reference and nullable types, 0 or false for value types).
                if (string.IsNullOrEmpty(value))
                    return default(TMember);

                // When integer parsing is allowed and succeeds, the boxed int is cast to TMember,
                // which succeeds for int and int?; for example "7" becomes 7.
                if (iSIntValue && int.TryParse(value, out int intValue))
                    return (TMember)(object)intValue;

                // Otherwise the trimmed text is returned as is; the cast succeeds only when
                // TMember is string or object, so an int member whose text is not a number fails
                // here with an InvalidCastException.
                return (TMember)(object)value;
            });
        }

    }
}
