/*
 * A query that takes a model and returns a sequence of results.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.Framework.Interfaces.Queries
{
	public interface IModelQuery<out TResult, in TModel>
	{
		IEnumerable<TResult> Execute(TModel model);
	}
}
