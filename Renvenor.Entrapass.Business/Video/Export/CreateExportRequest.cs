namespace Renvenor.Entrapass.Business.Video.Export
{
    /// <summary>
    /// The request that starts an export of recorded video.
    /// </summary>
    public class CreateExportRequest
    {
    }
}
