namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The kind of events a report's event type selects: the journal's events or the alarms.
    /// </summary>
    public enum ReportEventType
    {
        Journal,
        Alarms
    }
}
