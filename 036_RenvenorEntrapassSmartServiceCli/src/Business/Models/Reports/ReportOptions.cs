using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    /// <summary>
    /// What a report or quick report covers and where it is sent.
    /// </summary>
    public class ReportOptions
    {
        public int Id { get; set; }

        public string EventSelection { get; set; }

        public string EventType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Email { get; set; }

        public string ReportFormat { get; set; }

        public string CardFilter { get; set; }

        public string CardFilterLowerBound { get; set; }

        public string CardFilterUpperBound { get; set; }

        public string FilterIds { get; set; }
    }
}
