namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The logged-in operator's workspace settings that the screens read: whether the dock views
    /// show their tutorial (off until set).
    /// </summary>
    public class OperatorSpaces
    {
        public bool IsTutorialEnabled { get; set; }
    }
}
