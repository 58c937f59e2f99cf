namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// A firmware's controller type (ControllerTypes) against a controller's type or sub-type: the same
    /// type is the same member name in both lists.
    /// </summary>
    public static class ControllerTypeExtensions
    {
        public static bool IsEqualType(this KTTypes ktType, ControllerTypes controllerType) => ktType.ToString() == controllerType.ToString();

        public static bool IsEqualType(this KtSubTypes ktSubType, ControllerTypes controllerType) => ktSubType.ToString() == controllerType.ToString();
    }
}
