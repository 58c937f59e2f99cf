/*
 * Fills the holiday actions dialog's primary and secondary description names from an
 * object-descriptions response.
 */
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;


namespace Renvenor.Entrapass.ViewModels.Commands.ObjectDescriptions
{    
    internal class HandleLoadHolidayObjectDescriptionResponseCommand : BaseResponseModelCommand<ObjectDescriptionsDTO, Configuration.Holidays.HolidayActionsWindowViewModel>
    {
        internal HandleLoadHolidayObjectDescriptionResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(Configuration.Holidays.HolidayActionsWindowViewModel model)
        {
            // The status is tested in order: a standard error first, then an exception response,
            // and only otherwise is the payload applied. The error and exception branches leave
            // the model unchanged.
            if (IsStandardError)    HandleError();
            else if (IsExceptionResponse) HandleException();            
            else                    HandleResponse(model);
        }

        private void HandleException()
        {
        }

        private void HandleError()
        {
        }
        
        private void HandleResponse(Configuration.Holidays.HolidayActionsWindowViewModel model)
        {            
            // A non-error response with a null payload also leaves both names as they were.
            if (Response != null)
            {
                // Both names come from the same response and are set together.
                model.DescriptionPrimaryName = Response.PrimaryName;
                model.DescriptionSecondaryName = Response.SecondaryName;
            }
        }
    }
}
