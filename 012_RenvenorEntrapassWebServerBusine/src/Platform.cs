/*
 * Names the two target platforms written into and read from installer file names.
 */
namespace Renvenor.Entrapass.Web.Server.Business.Models
{
    public enum Platform
    {
        x86,
        x64
    }
}
