/*
 * Opens the holiday actions dialog in clone mode, pre-filled from the holiday currently selected
 * in the list and owned by the list's Owner window. The dialog's result comes back as asynchronous
 * data for the caller to await.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Holidays
{
    /// <summary>
    /// Clone Holiday model command
    /// </summary>
    public class CloneHolidayModelCommand : IAsyncModelCommand<HolidaysViewModel, Framework.WindowResultArgs>
    {
        #region Public Methods        
        /// <summary>
        /// Apply command logic
        /// </summary>
        /// <param name="model">Holiday datarow view model</param>
        public IAsyncData<Framework.WindowResultArgs> Apply(HolidaysViewModel model)
        {
            // prepare model for set dialog window
            // start set new dialog window
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.HolidayActions, MakeDetailsViewModel(model), model.Owner);
        }    
        #endregion

        #region Private Methods
        /// <summary>
        /// SelectedHolidayRow and its Holiday must be set before Apply runs, or building the dialog
        /// model throws a NullReferenceException.
        /// </summary>
        private static HolidayActionsWindowViewModel MakeDetailsViewModel(HolidaysViewModel model)
        {
            // The dialog gets the result of DeepCopy on the selected row's DTO, not the DTO object
            // the list row holds.
            return new HolidayActionsWindowViewModel(new HolidayInfo(model.SelectedHolidayRow.Holiday.DTO.DeepCopy<HolidayDTO>()), ChildWindowMode.Clone)
            {
                // The clone help topic differs from AddHolidayWindow and EditHolidayWindow, which
                // the sibling commands use.
                HelpKey = @"CloneHolidayWindow"
            };
        }
        #endregion

    }
}
