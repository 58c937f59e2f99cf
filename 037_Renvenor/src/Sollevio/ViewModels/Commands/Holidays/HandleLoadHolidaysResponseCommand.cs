/*
 * Turns the server's array of light holiday components into row view models sorted by description.
 * It then clears the busy flag and restores the selection on the holidays view model.
 */
using System.Linq;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;
 
namespace Renvenor.Entrapass.ViewModels.Commands.Holidays
{    
    internal class HandleLoadHolidaysResponseCommand : BaseResponseModelCommand<ArrayOfLightComponentOfHoliday, HolidaysViewModel>
    {
        internal HandleLoadHolidaysResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }       
      
        public override void Apply(HolidaysViewModel model)
        {            
            if (Response != null && Response != null && Response.Items!=null)
            {                
                // For example, descriptions "New Year" and "Easter" are ordered Easter first under
                // the default string ordering.
                model.HolidayRows =  Response.Items.Select(h => new HolidayViewModel(new HolidayDataRowInfo(h)))
                                                .OrderBy(h => h.HolidayDataRow.Description)
                                                .ToList();
                model.IsBusy = false;
                // The displayed rows start as the full loaded list. The earlier selection is then
                // restored against it before the view is refreshed.
                model.DisplayedHolidayRows = model.HolidayRows;
                model.SelectPreviousOrDefaultHolidayRow();
                model.RefreshList();
            }
            else
            {
                model.IsBusy = false;                
                // If there is no response or no items, the view shows an empty list while
                // HolidayRows keeps its earlier value.
                model.DisplayedHolidayRows = Enumerable.Empty<HolidayViewModel>();
            }
        }
    }
}
