namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    /// <summary>
    /// An input component.
    /// </summary>
    public interface IInputModel : IComponent
    {
    }
}
