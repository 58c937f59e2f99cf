/*
 * Handles the response to saving a new or edited operator from the operator window. It may start
 * an upload of the operator's picture, then closes the window and passes back the current
 * operator.
 */
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleAddOperatorResponseCommand : BaseResponseModelCommand<OperatorInfoDTO, OperatorWindowViewModel>
    {
        public HandleAddOperatorResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(OperatorWindowViewModel model)
        {
            var operatorId = model.CurrentOperator.OperatorID.ToString();
            // A picture is saved when the changed flag is set, or in Add mode when any picture is
            // present. For example, an Add with a picture saves it even if the flag is false.
            if (model.OperatorPictureHasBeenChanged || ((model.WindowMode == ChildWindowMode.Add) && (model.OperatorPicture != null)))
            {
                // The save runs through SilentSubscribe with errors routed to the model. The close
                // below is not chained to its completion.
                new SaveOperatorPictureCommand(model.OperatorPicture.Stream, model.OperatorPicture.Extension.ToString(), model.CurrentOperator)
                    .ApplyOperator(model.RenvenorContext)
                    .AttachErrorHandling(model, true)
                    .SilentSubscribe();
            }
            model.ConfirmAndCloseCommand.Execute(model.CurrentOperator);
        }
    }
}
