using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Holidays
{    
    /// <summary>
    /// Add Holiday model command
    /// </summary>
    internal class AddHolidayModelCommand : IAsyncModelCommand<HolidaysViewModel, Framework.WindowResultArgs>
    {
        #region Public Methods

        /// <summary>
        /// Apply command logic
        /// </summary>
        /// <param name="model">Holiday model</param>
        public IAsyncData<Framework.WindowResultArgs> Apply(HolidaysViewModel model)
        {
            // Prepare model for set dialog window
            HolidayInfo holidayInfo = new HolidayInfo(new HolidayDTO());
            // Start set new dialog window
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.HolidayActions, new HolidayActionsWindowViewModel(holidayInfo, ChildWindowMode.Add)
                {
                    HelpKey = @"AddHolidayWindow"
                }, model.Owner);
        }

        #endregion
    }
}
