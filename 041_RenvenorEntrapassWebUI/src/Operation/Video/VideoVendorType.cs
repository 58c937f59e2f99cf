namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    /// <summary>
    /// Recorder vendor as the numeric text of DvrModel.DvrVendor: 0 not supported, 1 an HDVR
    /// (Exacq) recorder, 3 an NVR (VideoView.NVRVendorNumber).
    /// </summary>
    public enum VideoVendorType
    {
        Unknown = 0,
        HDVR = 1,
        NVR = 3
    }
}
