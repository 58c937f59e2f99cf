/*
 * A synchronous command that acts on a given model and returns nothing.
 */
namespace Renvenor.Entrapass.Framework.Interfaces.Commands
{
	public interface IModelCommand<in TModel>
	{
		void Apply(TModel model);
	}
}
