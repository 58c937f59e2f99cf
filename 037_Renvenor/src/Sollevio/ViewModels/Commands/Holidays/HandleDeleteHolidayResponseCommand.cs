/*
 * Handles the server's reply to a holiday delete by reloading the whole holiday list.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;

namespace Renvenor.Entrapass.ViewModels.Commands.Holidays
{
    /// <summary>
    /// Handle Delete Holiday response command
    /// </summary>
    internal class HandleDeleteHolidayResponseCommand : BaseResponseModelCommand<IRestResponse, HolidaysViewModel>
    {
        internal HandleDeleteHolidayResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(HolidaysViewModel model)
        {            
            // The list is reloaded whatever the response status, because this handler never
            // inspects the response.
            model.LoadHolidaysList();
        }
    }
}
