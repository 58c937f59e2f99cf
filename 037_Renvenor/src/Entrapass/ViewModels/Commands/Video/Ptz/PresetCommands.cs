/*
 * Provides three PTZ preset commands that each open a dialog through the window service and return
 * its asynchronous result. The replace and delete commands show a warning dialog that differs only
 * in its localisation key. The rename command opens the preset name window, prefilled with a title
 * and default name given at construction.
 */
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Video.Ptz;
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.ViewModels.Commands.Video.Ptz
{
    /// <summary>
    /// Implements command to replace a preset
    /// </summary>
    internal class ReplacePresetCommand :
        IAsyncModelCommand<PTZPresetSettingsWindowViewModel, WindowResultArgs>
    {
        private string LocalisationKey
        {
            get { return "PtzReplacePresetConfirmation"; }
        }

        public IAsyncData<WindowResultArgs> Apply(PTZPresetSettingsWindowViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // Null is passed as owner, unlike the rename command, which uses model.Owner; the
            // model itself is not read here.
            return windowService.ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, LocalisationKey, null, null, ""), null);
        }
    }


    /// <summary>
    /// Implements command to delete a preset
    /// </summary>
    internal class DeletePresetCommand :
        IAsyncModelCommand<PTZPresetSettingsWindowViewModel, WindowResultArgs>
    {
        private string LocalisationKey
        {
            get { return "PtzDeletePresetConfirmation"; }
        }

        public IAsyncData<WindowResultArgs> Apply(PTZPresetSettingsWindowViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // As with the replace command, null is passed as owner instead of model.Owner.
            return windowService.ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Warning, LocalisationKey, null, null, ""), null);
        }
    }

    internal class RenamePresetCommand : IAsyncModelCommand<PTZPresetSettingsWindowViewModel, WindowResultArgs>
    {
        private string _title;
        private string _defaultName;

        /// <summary>
        /// Both arguments are optional; when they are left out, the name window opens with a null
        /// title and a null preset name.
        /// </summary>
        public RenamePresetCommand(string title = null, string defaultName = null)
        {
            _title = title;
            _defaultName = defaultName;
        }

        public IAsyncData<WindowResultArgs> Apply(PTZPresetSettingsWindowViewModel model)
        {
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            return windowService.ShowDialogWindow(WindowType.PTZPresetNameWindow, MakeNameWindowViewModel(model), model.Owner);
        }

        /// <summary>
        /// Only the values stored at construction reach the name window and nothing is copied from
        /// the settings model, so one command instance always prefills the same text.
        /// </summary>
        private PTZPresetNameWindowViewModel MakeNameWindowViewModel(PTZPresetSettingsWindowViewModel model)
        {
            return new PTZPresetNameWindowViewModel()
                {
                    Title = _title,
                    PresetName = _defaultName
                };
        }
    }
}
