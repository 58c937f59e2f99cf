/*
 * Empty entry point; all setup work runs in the ServerInstall installer.
 */
namespace Renvenor.Entrapass.WebDeploy.Business
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
