/*
 * FirstLanguage is 0, so it is this enum's default value.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum OperatorLanguageType
    {
        FirstLanguage = 0,
        Primary = 1,
        SystemDefault = 2
    }
}
