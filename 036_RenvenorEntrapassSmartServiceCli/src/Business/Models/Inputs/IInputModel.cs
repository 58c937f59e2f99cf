namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    public interface IInputModel
    {
        int Id { get; }
    }
}
