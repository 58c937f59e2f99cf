/*
 * Drives the PTZ preset window for one camera: it lists the presets returned by a supplied
 * function and lets the user go to a preset or add, replace, rename or delete one. The view model
 * never talks to the camera itself. Every camera change goes through the goto and edit delegates
 * passed to the constructor, and after each edit the list is read again through the presets
 * function, so the view shows the camera's current presets. Add, replace, rename and delete first
 * run a dialog step through a command object applied to this view model. They then act in a
 * callback only when that step returns a Yes result.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Indeed;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Video;
using Renvenor.Entrapass.Business.Video.Ptz;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands.Video.Ptz;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Video;
using Indeed.Services;

namespace Renvenor.Entrapass.ViewModels.Operation.Video.Ptz 
{
    public class PTZPresetSettingsWindowViewModel : ChildWindowViewModelBase
    {
        #region Fields

        /// <summary>
        /// The three delegates come from the opener and each may be null; every call site checks
        /// for null and skips the action instead of failing.
        /// </summary>
        private Action<int> _gotoPresetAction = null;
        private Action<PtzEditPresetCommandType, int, string> _editPresetAction = null;
        private Func<IEnumerable<PtzPreset>> _getPresetsFunc = null;
        /// <summary>
        /// Only its Vendor is read here, to choose the new-preset flow and to decide whether rename
        /// is enabled.
        /// </summary>
        private CameraStructure _cameraInfo = null;
        
        #endregion // Fields
        
        #region Constructor       
        
        public PTZPresetSettingsWindowViewModel(
            CameraStructure cameraInfo,
            Action<int> gotoPresetAction,
            Action<PtzEditPresetCommandType, int, string> editPresetAction,
            Func<IEnumerable<PtzPreset>> getPresetsFunc ) 
        {
            _cameraInfo = cameraInfo;
            _gotoPresetAction = gotoPresetAction;
            _editPresetAction = editPresetAction;
            _getPresetsFunc = getPresetsFunc;
            // Loads the list at construction so it is filled when the window first binds.
            RefreshPresets();
        }

        #endregion // Constructor
		
        #region Private methods

        /// <summary>
        /// Replaces Presets with a fresh result from the supplied function; with no function,
        /// Presets keeps whatever value it already had.
        /// </summary>
        private void RefreshPresets()
        {
            if (null != _getPresetsFunc)
            {
                this.Presets = _getPresetsFunc();
            }
        }
        #endregion // Private methods

        #region Properties
        
        /// <summary>
        /// The collection of the presets for the camera
        /// </summary>
        public IEnumerable<PtzPreset> Presets 
        { 
            get { return GetValue( () => Presets ); }
            set { SetValue( () => Presets, value ); }
        }

        /// <summary>
        /// The selected preset
        /// </summary>
        public PtzPreset SelectedPreset 
        { 
            get { return GetValue( () => SelectedPreset ); }
            set { SetValue( () => SelectedPreset, value ); }
        }      

        #endregion // Properties

        #region Commands

        /// <summary>
        /// The command for "Goto Preset"
        /// </summary>
        public ICommand GotoPresetCommand
        {
            get
            {
                return CommandProvider.Get( "GotoPresetCommand", () =>
                    {
                        // With no selection the camera is not moved, but the window still closes
                        // with a Yes result.
                        if (null != _gotoPresetAction && null != SelectedPreset)
                        {
                            _gotoPresetAction(SelectedPreset.Number);
                        }
                        
                        Close( new WindowResultArgs( null, WindowResult.Yes ) );
                    } );
            }
        }

        /// <summary>
        /// The command for "New Preset"
        /// </summary>
        public ICommand NewPresetCommand
        {
            get
            {
                // The title is looked up from resources in the current language each time the
                // property is read, before the command is fetched from the provider.
                string title = "PTZNewPresetNameWindow".GetResource("Dialog", "Title", LanguageContext.Instance.Current);
                 
                return CommandProvider.GetAsync<WindowResultArgs>("NewPresetCommand",
                    builder => builder.Execute(() =>
                    {
                        // For this vendor type no name is asked for. The preset is created at once
                        // under the fixed name "Preset", an information dialog is shown, and the
                        // list is refreshed.
                        if (_cameraInfo.Vendor.ToEnum<VideoVendorType>() == VideoVendorType.Vicon)
                        {
                            if (null != _editPresetAction)
                            {
                                _editPresetAction(PtzEditPresetCommandType.New, 0, "Preset");
                                // The notification dialog starts when it is subscribed;
                                // DisposeWith ties that subscription to this view model's
                                // Disposable.
                                Indeed.Services.ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                                    .ShowDialogWindow<DialogWindowViewModel>(WindowType.DialogWindow,
                                        new DialogWindowViewModel(DialogWindowMode.Information, "PtzNewPresetNotification"))
                                    .Subscribe()
                                    .DisposeWith(Disposable);
                                RefreshPresets();
                            }

                            // Returning No makes the Callback below do nothing, so the preset
                            // already created above is not created a second time.
                            return AsyncData.Return(new WindowResultArgs("", WindowResult.No));
                        }
                        else
                        {
                            // For other vendors a name dialog is shown, and its WindowResultArgs
                            // is handled in the Callback.
                            return new RenamePresetCommand(title).Apply(this);
                        }
                    })
                    .Callback(result =>
                        {
                            // Number 0 is passed for a new preset. The name is the dialog's result
                            // value, cast to string, so that value must be a string when the
                            // result is Yes.
                            if (result.WindowResult == WindowResult.Yes)
                            {
                                if (null != _editPresetAction)
                                {
                                    String presetName = (String)result.Value;
                                    _editPresetAction(PtzEditPresetCommandType.New, 0, presetName);
                                    RefreshPresets();
                                }
                            }
                        })
                );
            }
        }

        /// <summary>
        /// The command for "Replace Preset"
        /// </summary>
        public ICommand ReplacePresetCommand
        {
            get
            {   
                // The dialog step decides whether to continue; only a Yes result changes the
                // camera.
                return CommandProvider.GetAsync<WindowResultArgs>( "ReplacePresetCommand",
                    builder => builder.Execute( () => new ReplacePresetCommand().Apply(this) )
                        .Callback( result =>
                        {
                            if (result.WindowResult == WindowResult.Yes)
                            {
                                if (null != _editPresetAction)
                                {
                                    // Replace keeps the selected preset's number and its existing
                                    // name and passes both to the edit delegate.
                                    _editPresetAction(PtzEditPresetCommandType.Replace, SelectedPreset.Number, SelectedPreset.Name);
                                    RefreshPresets();
                                }
                            }
                        })
                );
            }
        }

        /// <summary>
        /// The command for "Rename Preset"
        /// </summary>
        public ICommand RenamePresetCommand
        {
            get
            {
                // As with new presets, the title is resolved in the current language on every read
                // of the property.
                string title = "PTZRenamePresetNameWindow".GetResource("Dialog", "Title", LanguageContext.Instance.Current);

                // The CanExecute below disables rename for the vendor type that NewPresetCommand
                // handles without a name dialog. It evaluates the camera's vendor once, each time
                // this property is read.
                return CommandProvider.GetAsync<WindowResultArgs>("RenamePresetCommand",
                    builder => builder.Execute(() =>
                    {
                        // Without a selection the dialog is skipped; the No result leaves the
                        // Callback with nothing to do.
                        if (null == SelectedPreset)
                        {
                            return AsyncData.Return(new WindowResultArgs("", WindowResult.No));
                        }

                        // The selected preset's current name is passed to the dialog command
                        // together with the title.
                        return new RenamePresetCommand(title, SelectedPreset.Name).Apply(this);
                    })
                        .Callback( result =>
                        {
                            if (result.WindowResult == WindowResult.Yes)
                            {
                                if (null != _editPresetAction)
                                {
                                    String presetName = (String)result.Value;
                                    // The preset keeps its number, and only its name changes to
                                    // the value from the dialog.
                                    _editPresetAction(PtzEditPresetCommandType.Rename, SelectedPreset.Number, presetName);
                                    RefreshPresets();
                                }
                            }
                        })
                        .CanExecute(Observable.Return(!(_cameraInfo.Vendor.ToEnum<VideoVendorType>() == VideoVendorType.Vicon)))
                );
            }
        }

        /// <summary>
        /// The command for "Delete Preset"
        /// </summary>
        public ICommand DeletePresetCommand
        {
            get
            {
                // Delete also runs a dialog step first, and the camera is changed only if that
                // step returns Yes.
                return CommandProvider.GetAsync<WindowResultArgs>( "DeletePresetCommand",
                    builder => builder.Execute( () => new DeletePresetCommand().Apply(this) )
                        .Callback(result =>
                        {
                            if (result.WindowResult == WindowResult.Yes)
                            {
                                if (null != _editPresetAction)
                                {
                                    // Both the number and the name of the selected preset go to
                                    // the edit delegate. The refresh that follows removes the
                                    // deleted entry from the list.
                                    _editPresetAction(PtzEditPresetCommandType.Delete, SelectedPreset.Number, SelectedPreset.Name);
                                    RefreshPresets();
                                }
                            }
                        })
                );
            }
        }

        #endregion // Commands
    }
}
