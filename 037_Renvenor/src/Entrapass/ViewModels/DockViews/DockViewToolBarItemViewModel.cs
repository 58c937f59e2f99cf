/*
 * Holds the display state of one dock-view toolbar entry (its kind, name, title, visibility,
 * content text and image path) as bindable properties, each read and written through the base
 * class's GetValue and SetValue keyed by a property expression rather than through backing fields.
 */
using Renvenor.Entrapass.ViewModels;

namespace Renvenor.Entrapass.ViewModels.DockViews
{
    public class DockViewToolBarItemViewModel : ViewModelBase
    {
        public DockViewToolBarItemViewModel()
        {}

        public TypeDockViewToolBarItem Type
        {
            get { return GetValue(() => Type); }
            set { SetValue(() => Type, value); }
        }

        public string Name
        {
            get { return GetValue(() => Name); }
            set { SetValue(() => Name, value); }
        }

        public string Title
        {
            get { return GetValue(() => Title); }
            set { SetValue(() => Title, value); }
        }

        public bool IsVisible
        {
            // Only this getter supplies a default factory, so an item whose visibility was never
            // set reads as hidden (false) instead of the type's stored default.
            get { return GetValue(() => IsVisible, () => false); }
            set { SetValue(() => IsVisible, value); }
        }

        public string Content
        {
            get { return GetValue(() => Content); }
            set { SetValue(() => Content, value); }
        }

        public string ImageSource
        {
            get { return GetValue(() => ImageSource); }
            set { SetValue(() => ImageSource, value); }
        }
    }
}
