/*
 * Platform hook with a single call, CallUIThread, that returns a boolean.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using System.Net.NetworkInformation;

    public interface IThreadManager
    {
        bool CallUIThread();
    }
}
