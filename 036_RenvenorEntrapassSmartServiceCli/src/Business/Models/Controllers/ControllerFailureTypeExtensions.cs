namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// Reads CONTROLLERFAILURE from its name or number; empty or unknown text is No.
    /// </summary>
    public static class ControllerFailureTypeExtensions
    {
        public static ControllerFailureType From(string value)
        {
            return value.ToEnum<ControllerFailureType>();
        }
    }
}
