/*
 * The only member, Standard, is zero, so it is also the default value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public enum AccessLevelExtraFieldType
    {
        Standard = 0
    }
}
