/*
 * Handles the server reply after a connection is cloned. The window closes, passing the selected
 * gateway id to the confirm command, only when the reply is neither a standard error nor an
 * exception response.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.Commands.Connections
{
    internal class HandleCloneConnectionResponseCommand :
        BaseResponseModelCommand<IRestResponse, ConnectionWindowViewModel>
    {
        #region Fields

        private readonly string selectedGatewayId;

        #endregion Fields

        #region ctor

        internal HandleCloneConnectionResponseCommand(IRestResponse restResponse, string selectedGatewayId)
            : base(restResponse)
        {
            this.selectedGatewayId = selectedGatewayId;
        }

        #endregion ctor

        #region public methods

        public override void Apply(ConnectionWindowViewModel model)
        {
            // On a failed reply nothing is changed, so IsBusy stays as it was and the window
            // remains open.
            if (!IsStandardError && !IsExceptionResponse)
            {
                model.IsBusy = false;
                // The connection is disposed before the confirm-and-close command runs.
                model.CurrentConnection.Dispose();
                model.ConfirmAndCloseCommand.Execute(selectedGatewayId);
            }
        }

        #endregion public methods
    }
}
