/*
 * A command applied to a given model that yields its result asynchronously.
 */
using Indeed;

namespace Renvenor.Entrapass.Framework.Interfaces.Commands
{
	public interface IAsyncModelCommand<in TModel, TResult>
	{
		IAsyncData<TResult> Apply(TModel model);
	}
}
