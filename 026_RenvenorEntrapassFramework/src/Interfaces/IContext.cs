namespace Renvenor.Entrapass.Framework.Interfaces
{
    /// <summary>
    /// A context shared by the client (the Renvenor context, the login messaging), registered by name
    /// in the service provider.
    /// </summary>
    public interface IContext
    {
    }
}
