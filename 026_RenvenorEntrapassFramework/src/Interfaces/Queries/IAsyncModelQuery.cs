/*
 * A query that takes a model and yields its result asynchronously through IAsyncData.
 */
using Indeed;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.Framework.Interfaces.Queries
{
	public interface IAsyncModelQuery<in TModel, TResult>
	{
		IAsyncData<TResult> Execute(TModel model);
	}
}
