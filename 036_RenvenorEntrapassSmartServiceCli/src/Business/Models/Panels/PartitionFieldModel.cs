namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    /// <summary>
    /// A panel component of this kind, as the panel component lists give it.
    /// </summary>
    public class PartitionFieldModel : PanelComponentFieldModel
    {
    }
}
