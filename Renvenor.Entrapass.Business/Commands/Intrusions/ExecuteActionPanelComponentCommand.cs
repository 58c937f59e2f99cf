/*
 * Carries a panel component id and an integer action value straight to
 * IIntrusionService.ExecuteActionPanelComponent with the current operator's SdKey. What each
 * action value means is not defined here; the caller supplies it.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Intrusions
{
    /// <summary>
    /// Sends an operation (its action value: arm, disarm…) to an intrusion component; a server error
    /// comes as the error.
    /// </summary>
    public class ExecuteActionPanelComponentCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly int panelComponentId;
        /// <summary>
        /// Any int is accepted; nothing limits it to known operations before the request is sent.
        /// </summary>
        private readonly int actionValue;

        public ExecuteActionPanelComponentCommand(RenvenorContext context, int panelComponentId, int actionValue)
        {
            Context = context;
            this.panelComponentId = panelComponentId;
            this.actionValue = actionValue;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IIntrusionService>().ExecuteActionPanelComponent(Context.Operator.SdKey, panelComponentId, actionValue).ErrorsAsExceptions();
        }
    }
}
