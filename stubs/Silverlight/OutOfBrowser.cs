// Stands for Silverlight's Application.IsRunningOutOfBrowser and Application.HasElevatedPermissions,
// which WPF lacks. The desktop client is a program of its own with the user's rights: it always
// runs out of the browser, with elevated permissions.
namespace System.Windows
{
    public static class ApplicationOutOfBrowserExtensions
    {
        extension(Application application)
        {
            public bool IsRunningOutOfBrowser
            {
                get { return true; }
            }

            public bool HasElevatedPermissions
            {
                get { return true; }
            }
        }
    }
}
