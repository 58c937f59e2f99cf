namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Reads a sub-component kind from its name or number; empty or unknown text is None.
    /// </summary>
    public static class SubComponentTypeExtensions
    {
        public static SubComponentType From(string value)
        {
            return value.ToNullableEnum<SubComponentType>() ?? SubComponentType.None;
        }
    }
}
