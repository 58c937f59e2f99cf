/*
 * Holds the data for one Hardware Setup menu tile: its type, resource name, caption, icon path and
 * visibility are change-notifying properties, while the two commands are plain auto-properties
 * assigned once by whoever builds the tile.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using Renvenor.Entrapass.ViewModels;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup
{
    public class ItemInfoViewViewModel : ViewModelBase
    {
        public ItemInfoViewViewModel()
        {
        }

        public TypeItemInfoView Type
        {
            get { return GetValue<TypeItemInfoView>(() => Type); }
            set { SetValue(() => Type, value); }
        }

        public string Name
        {
            get { return GetValue<string>(() => Name); }
            set { SetValue(() => Name, value); }
        }

        public bool IsVisible
        {
            // IsVisible is read with a fallback of false, so a tile that never had it set is
            // filtered out of the displayed menu.
            get { return GetValue<bool>(() => IsVisible, () => false); }
            set { SetValue(() => IsVisible, value); }
        }

        public string Content
        {
            get { return GetValue<string>(() => Content); }
            set { SetValue(() => Content, value); }
        }

        public string ImageSource
        {
            get { return GetValue<string>(() => ImageSource); }
            set { SetValue(() => ImageSource, value); }
        }

        public ICommand MouseEnterCommand { get; set; }
        public ICommand NavigationCommand { get; set; }
    }
}
