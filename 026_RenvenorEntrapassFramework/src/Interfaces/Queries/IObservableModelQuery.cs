/*
 * A query that takes a model and returns results in an ObservableCollection, which raises change
 * notifications.
 */
using System.Collections.ObjectModel;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.Framework.Interfaces.Queries
{
	public interface IObservableModelQuery<TResult, in TModel>
	{
		ObservableCollection<TResult> Execute(TModel model);
	}
}
