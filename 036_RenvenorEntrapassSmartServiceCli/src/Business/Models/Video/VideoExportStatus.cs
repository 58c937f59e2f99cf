namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// Status of a recorder export (VideoExport.Status): the export's file is ready.
    /// </summary>
    public enum VideoExportStatus
    {
        VIDEO_EXPORT_STATUS_SUCCESS = 1
    }
}
