/*
 * Backs a small child window that asks for a preset name. Title and PresetName are bindable values
 * stored through GetValue and SetValue. SaveCommand closes the window with a Yes result whose
 * value is the current PresetName, so whoever opened the window receives the typed name.
 */
using System.Windows.Input;
using Indeed;
using Indeed.Commands;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Indeed.Services;

namespace Renvenor.Entrapass.ViewModels.Operation.Video.Ptz 
{
    public class PTZPresetNameWindowViewModel : ChildWindowViewModelBase
    {       
        public string Title 
        { 
            get { return GetValue( () => Title ); }
            set { SetValue( () => Title, value ); }
        }
        
        public string PresetName 
        { 
            get { return GetValue( () => PresetName ); }
            set { SetValue( () => PresetName, value ); }
        }

        public ICommand SaveCommand
        {
            get
            {
                return CommandProvider.Get("SaveCommand", () => Close(new WindowResultArgs(PresetName, WindowResult.Yes)));
            }
        }
        
    }
}
