using System.Reflection;

namespace Renvenor.Entrapass.Ldap.SystemTray.Extensions
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The assembly's title attribute, or null when it has none.
        /// </summary>
        public static string GetAssemblyTitle(this Assembly assembly)
        {
            return assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
        }
    }
}
