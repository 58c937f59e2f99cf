/*
 * Door contract that gives its users only a read-only integer Id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public interface IDoorModel
    {
        int Id { get; }
    }
}
