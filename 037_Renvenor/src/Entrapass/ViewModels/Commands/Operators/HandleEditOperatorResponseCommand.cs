/*
 * Closes the operator window after an edit response, passing the operator's id. The add handler
 * passes the whole CurrentOperator instead, so consumers of ConfirmAndCloseCommand receive
 * different argument types.
 */
using Indeed;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleEditOperatorResponseCommand : BaseResponseModelCommand<OperatorInfoDTO, OperatorWindowViewModel>
    {
        public HandleEditOperatorResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(OperatorWindowViewModel model)
        {
            model.ConfirmAndCloseCommand.Execute(model.CurrentOperator.OperatorID);
        }
    }
}
