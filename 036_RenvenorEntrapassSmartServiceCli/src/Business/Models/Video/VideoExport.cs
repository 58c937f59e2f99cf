namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// An Exacq recorder's reply to an export request or status poll: whether it succeeded, the
    /// export's id, its status (VideoExportStatus), the file size and the progress in percent.
    /// </summary>
    public class VideoExport
    {
        public bool Success { get; set; }

        public string Export_Id { get; set; }

        public int Status { get; set; }

        public long Size { get; set; }

        public int Progress { get; set; }
    }
}
