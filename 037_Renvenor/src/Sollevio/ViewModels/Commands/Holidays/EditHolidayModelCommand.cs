/*
 * Opens the holiday actions dialog in edit mode for the holiday selected in the list, owned by the
 * list's Owner window, and returns the dialog result as asynchronous data. The dialog view model
 * is built the same way as in the clone command. Only the ChildWindowMode and the help key differ.
 */
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels.Configuration;
using Renvenor.Entrapass.ViewModels.Configuration.Holidays;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.ViewModels.Commands.Holidays
{    
    /// <summary>
    /// Edit Holiday model command
    /// </summary>
    internal class EditHolidayModelCommand : IAsyncModelCommand<HolidaysViewModel, Framework.WindowResultArgs>
    {
        #region Public Methods        
        /// <summary>
        /// Apply command logic
        /// </summary>
        /// <param name="model">Holiday record view model</param>
        public IAsyncData<Framework.WindowResultArgs> Apply(HolidaysViewModel model)
        {            
            // Start set new dialog window
            return ServiceProvider.Instance
                                  .Resolve<IRadWindowService<WindowType>>()
                                  .ShowDialogWindow(
                                      WindowType.HolidayActions, 
                                      MakeDetailsViewModel(model), 
                                      model.Owner);
        }    
        #endregion

        #region Private Methods
        /// <summary>
        /// A holiday row must be selected before Apply is called, because
        /// SelectedHolidayRow.Holiday is dereferenced without a null check.
        /// </summary>
        private static HolidayActionsWindowViewModel MakeDetailsViewModel(HolidaysViewModel model)
        {
            // The dialog gets the DeepCopy result rather than the row's own DTO, so edits are made
            // on the DTO passed in and not on the one the list row holds.
            return new HolidayActionsWindowViewModel(
                                new HolidayInfo(
                                                 model.SelectedHolidayRow.Holiday.DTO.DeepCopy<HolidayDTO>()),
                                ChildWindowMode.Edit) { HelpKey = @"EditHolidayWindow" };
        }
        #endregion
    }
}
