/*
 * Same wrapper as StandardErrorNotifierCommand, but for Business queries: the wrapped query's
 * answers go through the standard error notifier for the view model and are not changed.
 */
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier
{
    /// <summary>
    /// A Business query whose error answers are shown for the given view model.
    /// </summary>
    internal class StandardErrorNotifierQueryCommand : IAsyncQuery<RenvenorContext>
    {
        private readonly IAsyncQuery<RenvenorContext> query;
        private readonly ViewModelBase viewModel;

        public StandardErrorNotifierQueryCommand(IAsyncQuery<RenvenorContext> query, ViewModelBase viewModel)
        {
            this.query = query;
            this.viewModel = viewModel;
        }

        public RenvenorContext Context
        {
            // Delegated, so the notifier below reports against the very context the wrapped query
            // runs on.
            get { return query.Context; }
        }

        public IAsyncData<IRestResponse> Execute()
        {
            // Do adds the notifier as a side effect on each answer and leaves the answers
            // themselves as they are.
            return query.Execute().Do(BaseStandardErrorNotifier.HandleRestResponse(viewModel, Context, true, query.GetType().Name)).AsAsyncData();
        }
    }
}
