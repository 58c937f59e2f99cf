namespace Renvenor.Entrapass.Ldap
{
    using System;

    public static class VersionExtensions
    {
        /// <summary>
        /// For 1.2.3 this yields "1.02.03", and Revision is ignored. A Version without a build part
        /// has Build -1 and prints "-01".
        /// </summary>
        private const string VersionFormat = "{0:0}.{1:00}.{2:00}";

        public static string FormatVersion(this Version version)
        {
            return version.FormatVersion(VersionFormat);
        }

        public static string FormatVersion(this Version version, string format)
        {
            var major = version.Major;
            var minor = version.Minor;
            var build = version.Build;

            return string.Format(format, major, minor, build);
        }
    }
}
