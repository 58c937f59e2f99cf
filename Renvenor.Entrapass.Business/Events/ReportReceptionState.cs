namespace Renvenor.Entrapass.Business.Events
{
    /// <summary>
    /// Where a report asked of the server stands, as the report wizards follow it.
    /// </summary>
    public enum ReportReceptionState
    {
        Empty,
        CanEdit,
        Requested,
        IsRequestReport,
        IsCreatedReport,
        Ready,
        Succeeded
    }
}
