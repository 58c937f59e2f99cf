/*
 * Clears the operators view's busy flag once the operator-list response arrives, whether or not it
 * carries items. This command does not store the returned items on the model.
 */
using System.Windows;
using Indeed.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleLoadOperatorsResponseCommand : BaseResponseModelCommand<ArrayOfLightComponentOfOperator, OperatorsViewModel>
    {
        internal HandleLoadOperatorsResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }
        
        public override void Apply(OperatorsViewModel model)
        {
            // Response?.Items is null both when there is no response and when the response has no
            // items.
            if (Response?.Items != null)
            {
                model.IsBusy = false;
            }
            else
            {
                model.IsBusy = false;
            }
        }
    }
}
