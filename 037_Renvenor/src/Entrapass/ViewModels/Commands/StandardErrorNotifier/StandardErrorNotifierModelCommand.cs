/*
 * Wraps a model command: Apply runs the wrapped command on the given context and lets each REST
 * answer pass through the standard error notifier for the view model.
 */
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier
{
    /// <summary>
    /// A command run on the context whose error answers are shown for the given view model.
    /// </summary>
    internal class StandardErrorNotifierModelCommand : IAsyncModelCommand<RenvenorContext, IRestResponse>
    {
        private readonly IAsyncModelCommand<RenvenorContext, IRestResponse> command;
        private readonly ViewModelBase viewModel;

        public StandardErrorNotifierModelCommand(IAsyncModelCommand<RenvenorContext, IRestResponse> command, ViewModelBase viewModel)
        {
            this.command = command;
            this.viewModel = viewModel;
        }

        public IAsyncData<IRestResponse> Apply(RenvenorContext model)
        {
            // The notifier gets the model passed to Apply as its context, since this wrapper has
            // no context of its own; it is given the wrapped command's type name.
            return command.Apply(model).Do(BaseStandardErrorNotifier.HandleRestResponse(viewModel, model, true, command.GetType().Name)).AsAsyncData();
        }
    }
}
