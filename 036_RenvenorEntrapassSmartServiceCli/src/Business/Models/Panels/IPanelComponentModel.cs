namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    /// <summary>
    /// A component of an intrusion panel; unlike other components its type is set when it is read.
    /// </summary>
    public interface IPanelComponentModel : IComponent
    {
        new ComponentType Component { get; set; }
    }
}
