/*
 * Closes the operator item sub-view after an edit response by executing ConfirmAndCloseCommand. It
 * passes the operator's id, not the operator object, and never reads the response body.
 */
using Indeed;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleEditOperatorItemResponseCommand : BaseResponseModelCommand<OperatorInfoDTO, OperatorItemViewSubViewModel>
    {
        public HandleEditOperatorItemResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(OperatorItemViewSubViewModel model)
        {
            model.ConfirmAndCloseCommand.Execute(model.CurrentOperator.OperatorID);
        }
    }
}
