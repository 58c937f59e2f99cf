namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// A component known by its id and its component type.
    /// </summary>
    public interface IComponent
    {
        int Id { get; set; }

        ComponentType Component { get; }
    }
}
