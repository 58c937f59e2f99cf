/*
 * A query that takes a model and returns its result as an IObservable stream.
 */
using System;

namespace Renvenor.Entrapass.Framework.Interfaces.Queries
{
	public interface IScalarObservableModelQuery<out TResult, in TModel>
	{
		IObservable<TResult> Execute(TModel model);
	}
}
