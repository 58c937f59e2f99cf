/*
 * Has only Standard (0), the default; unlike ConnectionExtraFieldType it is not marked with Flags.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations
{
    public enum DeviceAssociationExtraFieldType
    {
        Standard = 0
    }
}
