/*
 * On cancelling a quick report, either keep the collected data or discard it.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport
{
    public enum ReportCancellationType
    {
        ReturnCollectedData,
        FlushData
    }
}
