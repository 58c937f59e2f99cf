namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A video view, by its id and name, in the video screen's tree.
    /// </summary>
    public class LightVideoViewInfo
    {
    }
}
