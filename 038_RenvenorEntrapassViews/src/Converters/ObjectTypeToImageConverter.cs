/*
 * Chooses a 32-pixel menu icon for a component type and can map such an icon back to its type.
 * Convert accepts either a ComponentType or a string run through ToEnum, and returns one of seven
 * cached BitmapImage fields or a freshly built default icon. ConvertBack compares the incoming
 * image's UriSource with the cached fields' sources. Only images this converter produced for a
 * known type round-trip; everything else becomes ComponentType.List.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Views.Converters
{
    public class ObjectTypeToImageConverter : IValueConverter
    {
        #region Images

        /// <summary>
        /// These images are created once per converter instance and reused by every Convert call,
        /// and ConvertBack relies on their UriSource values for its comparisons.
        /// </summary>
        readonly BitmapImage controllerImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Controller/Menu/Icon_Controller_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage doorImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/Menu/Icon_Door_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage wirelesDoorImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/Menu/Icon_Wireless_Door_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage mapImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Maps/Menu/Icon_Maps_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage inputImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Input/Menu/Icon_Input_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage keypadImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/VirtualKeypads/Menu/Icon_VirtualKeypads_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage relayImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/Menu/Icon_Relay_32.png", UriKind.RelativeOrAbsolute));
        readonly BitmapImage videoImage = new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Video/Menu/Icon_Video_32.png", UriKind.RelativeOrAbsolute));
        #endregion

        #region IValueConverter Members
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // List is the fallback type: a value that is neither a string nor a ComponentType
            // keeps it and so gets the default icon.
            ComponentType t = ComponentType.List;

            // Strings go through the ToEnum extension with List passed as the fallback argument.
            if (value is string)
                t = ((string) value).ToEnum(ComponentType.List);

            // A ComponentType value is used as is; this check runs after the string check, but the
            // two cannot both match.
            if (value is ComponentType)
                t = (ComponentType) value;

            switch (t)
            {
                case ComponentType.Controller:
                    return controllerImage;
                case ComponentType.Door:
                    return doorImage;
                case ComponentType.Map:
                    return mapImage;
                case ComponentType.Input:
                    return inputImage;
                case ComponentType.Keypad:
                    return keypadImage;
                case ComponentType.Relay:
                    return relayImage;
                case ComponentType.Video:
                    return videoImage;
                default:
                    // The default icon is built anew on each call and is not one of the cached
                    // fields, so ConvertBack turns it into List.
                    return new BitmapImage(new Uri("/Renvenor.Entrapass.Views.Themes;component/Icons/Default/Icon_32.png", UriKind.RelativeOrAbsolute));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is BitmapImage)
            {
                var bm = value as BitmapImage;

                // Uri's equality operator compares the URIs' values, so an image with an equal
                // source matches even if it is a different BitmapImage instance.
                if (bm.UriSource == controllerImage.UriSource)
                    return ComponentType.Controller;

                if (bm.UriSource == doorImage.UriSource)
                    return ComponentType.Door;

                if (bm.UriSource == mapImage.UriSource)
                    return ComponentType.Map;

                if (bm.UriSource == inputImage.UriSource)
                    return ComponentType.Input;

                if (bm.UriSource == keypadImage.UriSource)
                    return ComponentType.Keypad;

                if (bm.UriSource == relayImage.UriSource)
                    return ComponentType.Relay;

                if (bm.UriSource == videoImage.UriSource)
                    return ComponentType.Video;
            }

            // Reached for null, for non-BitmapImage values and for images whose source matches
            // none of the seven cached icons.
            return ComponentType.List;
        }
        #endregion
    }
}
