// Stands for Silverlight's System.Windows.Interop.SilverlightHost and the Application.Host
// property, which WPF lacks. Source is the address the application was loaded from: the
// location of the program's entry assembly.
using System.Reflection;
using System.Windows.Interop;

namespace System.Windows.Interop
{
    public sealed class SilverlightHost
    {
        internal static readonly SilverlightHost Current = new SilverlightHost();

        public Uri Source { get; } = new Uri((Assembly.GetEntryAssembly() ?? typeof(SilverlightHost).Assembly).Location);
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
