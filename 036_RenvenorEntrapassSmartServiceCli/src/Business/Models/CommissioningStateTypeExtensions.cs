namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// The commissioning state travels as the text of its number; empty or unknown text is Unknown.
    /// </summary>
    public static class CommissioningStateTypeExtensions
    {
        public static CommissioningStates From(string value)
        {
            return value.ToNullableEnum<CommissioningStates>() ?? CommissioningStates.Unknown;
        }

        public static int ToInt32(CommissioningStates value)
        {
            return (int)value;
        }
    }
}
