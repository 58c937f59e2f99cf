/*
 * Output formats a report can be produced in: PDF or Excel.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    public enum ReportFormat
    {
        PDF,
        Excel
    }
}
