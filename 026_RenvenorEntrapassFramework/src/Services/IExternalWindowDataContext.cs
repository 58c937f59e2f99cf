/*
 * Exposes an untyped context object for an external window.
 */
namespace Renvenor.Entrapass.Framework.Services
{
	public interface IExternalWindowDataContext
	{
		object Context { get; }
	}
}
