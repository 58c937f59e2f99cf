using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// A component state travels as the text of its number; empty or unknown text is the first state.
    /// </summary>
    public static class StateTypeExtensions
    {
        public static StateType From(string value)
        {
            return value.ToEnum<StateType>();
        }

        public static string To(StateType value)
        {
            return ((int)value).ToString(CultureInfo.InvariantCulture);
        }
    }
}
