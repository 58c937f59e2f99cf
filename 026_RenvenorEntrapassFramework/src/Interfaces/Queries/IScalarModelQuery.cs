/*
 * A query that takes a model and returns a single result directly.
 */
namespace Renvenor.Entrapass.Framework.Interfaces.Queries
{
	public interface IScalarModelQuery<out TResult, in TModel>
	{
		TResult Execute(TModel model);
	}
}
