namespace Renvenor.Entrapass.Business.Video.Export
{
    /// <summary>
    /// A status message of an export: its kind and its result (0 when the export succeeded).
    /// </summary>
    public class VideoExportStatus
    {
        public MessageID MessageID { get; set; }

        public int Info { get; set; }
    }
}
