/*
 * Decorates another model command so that its error answers are shown. Apply runs the wrapped
 * command, and each answer passes through BaseStandardErrorNotifier on its way to the subscriber.
 */
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier
{
    /// <summary>
    /// A model command whose error answers are shown for the view model it is applied to.
    /// </summary>
    internal class StandardErrorNotifierViewModelBaseCommand<TViewModel> : IAsyncModelCommand<TViewModel, IRestResponse> where TViewModel : ViewModelBase
    {
        private readonly IAsyncModelCommand<TViewModel, IRestResponse> command;

        public StandardErrorNotifierViewModelBaseCommand(IAsyncModelCommand<TViewModel, IRestResponse> command)
        {
            this.command = command;
        }

        public IAsyncData<IRestResponse> Apply(TViewModel model)
        {
            // Do only taps the stream, so subscribers still get every answer unchanged. The log
            // names the wrapped command's class, and hideIsBusy is true, so an error ends the busy
            // state.
            return command.Apply(model).Do(BaseStandardErrorNotifier.HandleRestResponse(model, model.RenvenorContext, true, command.GetType().Name)).AsAsyncData();
        }
    }
}
