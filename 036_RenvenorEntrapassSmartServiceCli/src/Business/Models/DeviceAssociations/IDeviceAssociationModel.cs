/*
 * Defines a device association model exposing only a settable integer Id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations
{
    public interface IDeviceAssociationModel
    {
        int Id { get; set; }
    }
}
