/*
 * Carries the settings for a report request as plain auto-properties; unlike the other models, it
 * does not derive from ModelBase.
 */
using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    /// <summary>
    /// What a report or quick report covers and where it is sent.
    /// </summary>
    public class ReportOptions
    {
        public int Id { get; set; }

        /// <summary>
        /// Neither list has an initializer, so EventSelection and FilterIds stay null until they
        /// are assigned. StartDate and EndDate default to DateTime.MinValue.
        /// </summary>
        public List<EventSelection> EventSelection { get; set; }

        public EventType EventType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Email { get; set; }

        public string ReportFormat { get; set; }

        public int CardFilter { get; set; }

        /// <summary>
        /// The bounds are strings, not numbers, so any range test on them must either parse them or
        /// compare them as text.
        /// </summary>
        public string CardFilterLowerBound { get; set; }

        public string CardFilterUpperBound { get; set; }

        public List<string> FilterIds { get; set; }
    }
}
