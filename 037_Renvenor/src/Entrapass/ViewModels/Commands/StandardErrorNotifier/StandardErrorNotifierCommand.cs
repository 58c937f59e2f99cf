/*
 * Wraps a Business command so that each REST answer passes through
 * BaseStandardErrorNotifier.HandleRestResponse for the given view model on its way to the
 * subscriber. The wrapper exposes the wrapped command's context and adds no other behaviour.
 */
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier
{
    /// <summary>
    /// A Business command whose error answers are shown for the given view model.
    /// </summary>
    internal class StandardErrorNotifierCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly IAsyncCommand<RenvenorContext> command;
        private readonly ViewModelBase viewModel;

        public StandardErrorNotifierCommand(IAsyncCommand<RenvenorContext> command, ViewModelBase viewModel)
        {
            this.command = command;
            this.viewModel = viewModel;
        }

        public RenvenorContext Context
        {
            get { return command.Context; }
        }

        public IAsyncData<IRestResponse> Execute()
        {
            // Do runs the notifier on each answer without changing it, and only once the result is
            // subscribed; the name passed is the wrapped command's type name, not this wrapper's.
            return command.Execute().Do(BaseStandardErrorNotifier.HandleRestResponse(viewModel, Context, true, command.GetType().Name)).AsAsyncData();
        }
    }
}
