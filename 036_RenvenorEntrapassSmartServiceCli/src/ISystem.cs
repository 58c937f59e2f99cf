namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// A SmartService together with the credentials that log in to it.
    /// </summary>
    public interface ISystem : ISystemBase
    {
        string Username { get; }

        string Password { get; }
    }
}
