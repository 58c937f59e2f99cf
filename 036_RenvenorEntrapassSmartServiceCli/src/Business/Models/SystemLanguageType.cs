/*
 * Primary or secondary system language, primary being the zero default.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum SystemLanguageType
    {
        Primary = 0,
        Secondary = 1
    }
}
