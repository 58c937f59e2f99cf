// Stands for Silverlight's System.Windows.Interop.SilverlightHost and the Application.Host
// property, which WPF lacks. Source is the address the application's package was loaded from.
// Silverlight serves the package from the site's ClientBin folder, and the site's own files
// (ServerConfig.xml, the update page) from the folder above, the package's "..". For this desktop
// program the site is the program's folder (its application domain's base), so Source is its
// package (the entry assembly) under ClientBin there.
using System.IO;
using System.Reflection;
using System.Windows.Interop;

namespace System.Windows.Interop
{
    public sealed class SilverlightHost
    {
        internal static readonly SilverlightHost Current = new SilverlightHost();

        public Uri Source { get; } = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientBin",
            Path.GetFileName((Assembly.GetEntryAssembly() ?? typeof(SilverlightHost).Assembly).Location)));
    }
}

namespace System.Windows
{
    public static class ApplicationHostExtensions
    {
        extension(Application application)
        {
            public SilverlightHost Host
            {
                get { return SilverlightHost.Current; }
            }
        }
    }
}
