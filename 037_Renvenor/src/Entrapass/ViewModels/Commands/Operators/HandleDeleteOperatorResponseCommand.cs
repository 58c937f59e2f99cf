/*
 * Reloads the operator list after a delete response by calling LoadOperatorsList(true). It does
 * not read the response content.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleDeleteOperatorResponseCommand : BaseResponseModelCommand<IRestResponse, OperatorsViewModel>
    {
        internal HandleDeleteOperatorResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(OperatorsViewModel model)
        {
            model.LoadOperatorsList(true);
        }
    }
}
