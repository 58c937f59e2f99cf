namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A video camera among the components of the video screen's tree.
    /// </summary>
    public class ComponentVideoCamera
    {
    }
}
