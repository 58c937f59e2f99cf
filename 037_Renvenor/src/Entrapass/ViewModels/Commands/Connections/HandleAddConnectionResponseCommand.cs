using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.Commands.Connections
{
    /// <summary>
    /// Handles the server reply after a connection is added; the window closes only when the reply
    /// is not a standard error.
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
            // Only the standard error flag is tested here, unlike the clone and edit handlers,
            // which also check for an exception response.
            if (IsStandardError == false)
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
