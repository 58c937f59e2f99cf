namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow SystemLanguageType; the other members are the names callers use.
    /// </summary>
    public enum SystemLanguages
    {
        Primary = 0,
        Secondary = 1
    }
}
