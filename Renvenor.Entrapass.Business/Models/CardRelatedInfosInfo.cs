/*
 * Copies a CardRelatedInfosDTO into read-only properties in one constructor pass, converting only
 * where needed. Each end date string becomes a nullable DateTime, the badging string becomes a
 * flag, the print state string becomes a PrintCardState, and a base64 thumbnail becomes a
 * MemoryStream. The five card slots are handled alike, field by field, with no shared loop, so a
 * change to one slot's conversion has to be repeated for the other four. All setters are private,
 * so the values stay as the DTO gave them after construction.
 */
using System;
using System.Globalization;
using System.IO;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// What the card details show of a card: its five numbers (each with its display flag, end
    /// date, trace and state), whether it has a badge layout and where its badge stands, and the
    /// holder's thumbnail.
    /// </summary>
    public class CardRelatedInfosInfo
    {
        /// <summary>
        /// Every number, flag, trace and state field, UsingEndDate included, is copied as the same
        /// string the DTO holds, with no trimming or parsing.
        /// </summary>
        public CardRelatedInfosInfo(CardRelatedInfosDTO dto)
        {
            CardID = dto.CardID;
            CardNumber1 = dto.CardNumber1;
            DisplayCardNumber1 = dto.DisplayCardNumber1;
            UsingEndDate1 = dto.UsingEndDate1;
            // An end date that is null, empty or not parseable becomes null rather than failing
            // the whole conversion.
            EndDate1 = ToDate(dto.EndDate1);
            Trace1 = dto.Trace1;
            CardState1 = dto.CardState1;
            CardNumber2 = dto.CardNumber2;
            DisplayCardNumber2 = dto.DisplayCardNumber2;
            UsingEndDate2 = dto.UsingEndDate2;
            EndDate2 = ToDate(dto.EndDate2);
            Trace2 = dto.Trace2;
            CardState2 = dto.CardState2;
            CardNumber3 = dto.CardNumber3;
            DisplayCardNumber3 = dto.DisplayCardNumber3;
            UsingEndDate3 = dto.UsingEndDate3;
            EndDate3 = ToDate(dto.EndDate3);
            Trace3 = dto.Trace3;
            CardState3 = dto.CardState3;
            CardNumber4 = dto.CardNumber4;
            DisplayCardNumber4 = dto.DisplayCardNumber4;
            UsingEndDate4 = dto.UsingEndDate4;
            EndDate4 = ToDate(dto.EndDate4);
            Trace4 = dto.Trace4;
            CardState4 = dto.CardState4;
            CardNumber5 = dto.CardNumber5;
            DisplayCardNumber5 = dto.DisplayCardNumber5;
            UsingEndDate5 = dto.UsingEndDate5;
            EndDate5 = ToDate(dto.EndDate5);
            Trace5 = dto.Trace5;
            CardState5 = dto.CardState5;
            // Only presence is kept: any non-empty Badging string, whatever its content, sets
            // HasBadging to true.
            HasBadging = !string.IsNullOrEmpty(dto.Badging);
            PrintCardState = dto.PrintCardState.ToEnum<PrintCardState>();
            // A null or empty thumbnail leaves Thumbnail null. A non-empty string that is not
            // valid base64 makes Convert.FromBase64String throw FormatException, which ends the
            // constructor.
            if (!string.IsNullOrEmpty(dto.CardThumbnail))
            {
                // The decoded bytes back a new MemoryStream positioned at 0, so readers can
                // consume it from the start.
                Thumbnail = new MemoryStream(Convert.FromBase64String(dto.CardThumbnail));
            }
        }

        public string CardID { get; private set; }

        public bool HasBadging { get; private set; }

        public PrintCardState PrintCardState { get; private set; }

        /// <summary>
        /// The thumbnail's image, or null when the card has none.
        /// </summary>
        public MemoryStream Thumbnail { get; private set; }

        public string CardNumber1 { get; private set; }
        public string DisplayCardNumber1 { get; private set; }
        public string UsingEndDate1 { get; private set; }
        public DateTime? EndDate1 { get; private set; }
        public string Trace1 { get; private set; }
        public string CardState1 { get; private set; }

        public string CardNumber2 { get; private set; }
        public string DisplayCardNumber2 { get; private set; }
        public string UsingEndDate2 { get; private set; }
        public DateTime? EndDate2 { get; private set; }
        public string Trace2 { get; private set; }
        public string CardState2 { get; private set; }

        public string CardNumber3 { get; private set; }
        public string DisplayCardNumber3 { get; private set; }
        public string UsingEndDate3 { get; private set; }
        public DateTime? EndDate3 { get; private set; }
        public string Trace3 { get; private set; }
        public string CardState3 { get; private set; }

        public string CardNumber4 { get; private set; }
        public string DisplayCardNumber4 { get; private set; }
        public string UsingEndDate4 { get; private set; }
        public DateTime? EndDate4 { get; private set; }
        public string Trace4 { get; private set; }
        public string CardState4 { get; private set; }

        public string CardNumber5 { get; private set; }
        public string DisplayCardNumber5 { get; private set; }
        public string UsingEndDate5 { get; private set; }
        public DateTime? EndDate5 { get; private set; }
        public string Trace5 { get; private set; }
        public string CardState5 { get; private set; }

        /// <summary>
        /// Parses with the invariant culture, so the DTO's text reads the same on any machine
        /// locale. TryParse returns false on null, empty or unreadable input, which yields null.
        /// </summary>
        private static DateTime? ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }
    }
}
