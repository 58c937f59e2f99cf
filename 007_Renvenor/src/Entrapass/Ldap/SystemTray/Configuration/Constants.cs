/*
 * Holds string constants for the system-tray application. These appear to be setting names, except
 * EntrapassServiceId, which holds an identifier value.
 */
namespace Renvenor.Entrapass.Ldap.SystemTray.Configuration
{
    public static class Constants
    {
        public const string Copyright = "Copyright";
        public const string EMail = "EMail";
        public const string EntrapassServiceId = "EpServiceLDAP";
        public const string TechnicalSupport = "TechnicalSupport";
        public const string WebSite = "WebSite";
        public const string Workstation = "Workstation";
    }
}
