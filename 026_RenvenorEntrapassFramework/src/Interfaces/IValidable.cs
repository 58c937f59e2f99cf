/*
 * Lets an object report whether its current state is valid.
 */
namespace Renvenor.Entrapass.Framework.Interfaces
{
	public interface IValidable
	{
		bool IsValid();
  }
}
