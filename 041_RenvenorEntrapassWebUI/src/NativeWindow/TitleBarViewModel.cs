/*
 * Holds title bar state for binding: an icon widget, the title text, flags for the minimize,
 * maximize, close, split and dock buttons, and a collection of far widgets. Every property except
 * TitleContainer stores its value through the base class's GetProperty and SetProperty.
 */
using Nevron.Nov.UI;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class TitleBarViewModel : ViewModelBase
    {
        public NWidget Icon
        {
            get { return GetProperty<NWidget>(); }
            set { SetProperty(value); }
        }

        public string Title
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public bool? HasMinimizeButton
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? HasMaximizeButton
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? HasCloseButton
        {
            // Close is the only button flag given a default, true, for when it has not been set.
            get { return GetProperty<bool?>(defaultValue: true); }
            set { SetProperty(value); }
        }

        public bool? HasSplitButton
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public bool? HasDockButton
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value); }
        }

        public ICollection<object> FarWidgets
        {
            get { return GetProperty<ICollection<object>>(defaultValue: new List<object>()); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A plain auto-property, so it bypasses the base class's property storage.
        /// </summary>
        public object TitleContainer { get; set; }
    }
}
