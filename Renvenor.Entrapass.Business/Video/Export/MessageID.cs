namespace Renvenor.Entrapass.Business.Video.Export
{
    /// <summary>
    /// The kinds of an export's status messages.
    /// </summary>
    public enum MessageID
    {
        ECM_EXPORT_STATUS_UPDATE
    }
}
