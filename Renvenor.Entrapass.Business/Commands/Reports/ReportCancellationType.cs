namespace Renvenor.Entrapass.Business.Commands.Reports
{
    /// <summary>
    /// Why a report is cancelled: the wizard went back (the report's events are dropped) or the operator
    /// cancelled it (those already collected are kept).
    /// </summary>
    public enum ReportCancellationType
    {
        GoBackInTheWizard,
        UserCanceled
    }
}
