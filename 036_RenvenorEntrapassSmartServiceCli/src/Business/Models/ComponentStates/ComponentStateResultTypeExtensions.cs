namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Reads the RESULT of a state request from its name or number; empty or unknown text is Success.
    /// </summary>
    public static class ComponentStateResultTypeExtensions
    {
        public static ComponentStateResultType From(string value)
        {
            return value.ToNullableEnum<ComponentStateResultType>() ?? ComponentStateResultType.Success;
        }
    }
}
