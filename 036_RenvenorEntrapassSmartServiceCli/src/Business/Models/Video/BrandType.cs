namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    /// <summary>
    /// All is -1, so CalraNia is 0, Panasonic 1 and Exacq 2. Am (American Dynamics NVR) names CalraNia, Hd (HDVR) names Exacq.
    /// </summary>
    public enum BrandType
    {
        All = -1,
        CalraNia,
        Panasonic,
        Exacq,
        Am = CalraNia,
        Hd = Exacq
    }
}
