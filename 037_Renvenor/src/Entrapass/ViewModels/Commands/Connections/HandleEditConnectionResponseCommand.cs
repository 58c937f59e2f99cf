/*
 * Handles the server reply after a connection edit. On success it closes the window, passing the
 * edited connection's id to the confirm command; on a failed reply it returns without doing
 * anything.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.Commands.Connections
{
    internal class HandleEditConnectionResponseCommand : BaseResponseModelCommand
        <IRestResponse, ConnectionWindowViewModel>
    {
        internal HandleEditConnectionResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(ConnectionWindowViewModel model)
        {
            if (IsStandardError || IsExceptionResponse)
                return;
            // The id is read before Dispose, because the connection is not touched again after it
            // is disposed.
            var id = model.CurrentConnection.Connection.Id;
            model.CurrentConnection.Dispose();
            model.ConfirmAndCloseCommand.Execute(id);
        }
    }
}
