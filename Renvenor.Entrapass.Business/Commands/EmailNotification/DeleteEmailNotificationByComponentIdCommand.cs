/*
 * Holds one component id and, on Execute, asks IEmailNotificationService to delete the
 * notifications tied to it, using the SdKey of the context's current operator. The service and the
 * key are both looked up at execution, not at construction.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.EmailNotification
{
    /// <summary>
    /// Deletes the e-mail notifications of a component; a server error comes as the error.
    /// </summary>
    public class DeleteEmailNotificationByComponentIdCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string componentId;

        /// <summary>
        /// The component id comes first here, before the context, unlike several sibling commands.
        /// </summary>
        public DeleteEmailNotificationByComponentIdCommand(string componentId, RenvenorContext context)
        {
            Context = context;
            this.componentId = componentId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IEmailNotificationService>().DeleteEmailNotificationByComponentId(Context.Operator.SdKey, componentId).ErrorsAsExceptions();
        }
    }
}
