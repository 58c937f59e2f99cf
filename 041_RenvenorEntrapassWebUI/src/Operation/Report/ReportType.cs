namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    /// <summary>
    /// Report kinds. The cardholder door and card type reports open with the card filter already
    /// on.
    /// </summary>
    public enum ReportType
    {
        QuickReport,
        CardHolderReport,
        CardHolderEntireDatabaseReport,
        CardHolderDoorReport, // starts with card filter enabled. Filters by selected door.
        CardHolderCardTypeReport, // starts with card filter enabled. Filters by Card Type with default as "All Card Types"
        CardHolderAccessLevelReport,
        CustomReport,
        ComponentReport,
        ComponentReportBasedOnAccessLevel,
        ComponentReportBasedOnCardType
    }
}
