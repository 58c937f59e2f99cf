/*
 * Stores an ImageSource on a UIElement as an attached property registered with RadMenuItem as its
 * owner; the accessors only store and return the value.
 */
using System.Windows;
using System.Windows.Media;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.AttachProperties
{
    public class RadMenuItemProperty
    {
        /// <summary>
        /// AffectsRender re-renders the element when the image changes; the null default means no
        /// image.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(RadMenuItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static void SetImageSource(UIElement element, ImageSource value)
        {
            element.SetValue(ImageSourceProperty, value);
        }

        public static ImageSource GetImageSource(UIElement element)
        {
            return (ImageSource)element.GetValue(ImageSourceProperty);
        }
    }
}
