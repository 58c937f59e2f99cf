/*
 * Carries a typed value; out makes the interface covariant in that type.
 */
namespace Renvenor.Entrapass.Framework.Rest
{
    public interface IValueRestResponse<out TType>
    {
		TType Value { get; }
    }
}
