/*
 * Requires only a readable Id, so relay models can be handled by id alone.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public interface IRelayModel
    {
        int Id { get; }
    }
}
