using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.Commands.Connections
{
    /// <summary>
    /// Handles the server reply after a connection is added; the window closes only when the reply
    /// is neither a standard error nor an exception response.
    /// </summary>
    internal class HandleAddConnectionResponseCommand : BaseResponseModelCommand<IRestResponse, ConnectionWindowViewModel>
    {
        private readonly string selectedGatewayId;
        #region ctor
        internal HandleAddConnectionResponseCommand(IRestResponse restResponse, string selectedGatewayId)
            : base(restResponse)
        {
            this.selectedGatewayId = selectedGatewayId;
        }

        #endregion ctor

        #region public methods

        public override void Apply(ConnectionWindowViewModel model)
        {
            // Both the standard error and the exception response flags must be false before the
            // window is closed, as in the clone and edit handlers.
            if (!IsStandardError && !IsExceptionResponse)
            {
                model.IsBusy = false;
                model.CurrentConnection.Dispose();
                // Passes the selected gateway id so the caller can refresh that gateway.
                model.ConfirmAndCloseCommand.Execute(selectedGatewayId);
            }
        }
        #endregion  public methods
    }
}
