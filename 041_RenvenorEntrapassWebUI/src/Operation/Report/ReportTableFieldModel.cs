/*
 * Carries a report table entry's event description, date, time, text and access level as strings,
 * with the date and time held separately.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    public class ReportTableFieldModel
    {
        public string Description { get; set; }
        public string EventDate { get; set; }
        public string EventTime { get; set; }
        public string EventText { get; set; }
        public string AccessLevel { get; set; }
    }
}
