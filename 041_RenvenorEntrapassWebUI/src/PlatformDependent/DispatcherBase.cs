namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    /// <summary>
    /// Abstract base with no members, so subclasses supply all dispatch behaviour.
    /// </summary>
    public abstract class DispatcherBase
    {
    }
}
