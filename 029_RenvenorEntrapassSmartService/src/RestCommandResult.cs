/*
 * Lists three result states: Error, Ok and Unknown.
 */
namespace Renvenor.Entrapass.SmartService
{
    public enum RestCommandResult
    {
        Error,
        Ok,
        Unknown,
    }
}
