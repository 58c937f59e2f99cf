/*
 * Attached property that shows a panel component's picture in an Image: when the ComponentType
 * value changes, a query loads image bytes for that type, they are decoded, re-encoded as JPEG
 * once decoding completes, and the result becomes the Image's Source on the dispatcher.
 */
namespace Renvenor.Entrapass.Views.Operation.Intrusions
{
    using ImageTools;
    using ImageTools.IO;
    using ImageTools.IO.Bmp;
    using ImageTools.IO.Jpeg;
    using Indeed.Utils;
    using System;
    using System.IO;
    using System.Reactive.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using Renvenor.Entrapass.Business.Contexts;
    using Renvenor.Entrapass.Business.Enums;
    using Renvenor.Entrapass.Business.Queries.Panels;

    /// <summary>
    /// Image helper for panel components.
    /// </summary>
    public static class PanelComponentImageHelper
    {
        /// <summary>
        /// Panel component type changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Dependency property change event args.</param>
        private static void OnPanelComponentTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only Image targets are handled; on any other element the value is stored but nothing
            // is loaded.
            Image source = d as Image;
            if (source == null)
            {
                return;
            }

            // e.NewValue holds the boxed enum, so the cast passes its numeric value as the type id
            // for the query.
            var query = new LoadPanelComponentTypeImageQuery(RenvenorContext.Instance, (int)e.NewValue);
            query.Execute().Subscribe((img) =>
            {
                DispatcherHelper.SafeDispatch(() =>
                {
                        // Registers the BMP decoder so that SetSource can read BMP bytes; this
                        // runs again on every change.
                        Decoders.AddDecoder<BmpDecoder>();
                        var ms = new System.IO.MemoryStream(img);
                        var bitmap = new ExtendedImage();
                        bitmap.SetSource(ms);
                        // The JPEG conversion waits for LoadingCompleted, because the decoded
                        // pixels are not ready when SetSource returns.
                        bitmap.LoadingCompleted += (o, er) =>
                        {
                            var compatibleImageStream = new MemoryStream();
                            var encoder = new JpegEncoder();
                            encoder.Encode(bitmap, compatibleImageStream);
                            // Rewinds the stream after encoding, so BitmapImage reads the JPEG
                            // from its start instead of from the end.
                            compatibleImageStream.Position = 0;

                            DispatcherHelper.SafeDispatch(() =>
                            {
                                var im = new BitmapImage();
                                im.SetSource(compatibleImageStream);
                                source.Source = im;
                            });

                        };
                    });
            },
           (err) =>
           {
           });
        }

        /// <summary>
        /// The default is Undefined, and the callback runs only when the value actually changes, so
        /// an element left at Undefined never starts a query.
        /// </summary>
        public static readonly DependencyProperty ComponentTypeProperty =
            DependencyProperty.RegisterAttached("ComponentType", typeof(PanelComponentType),
            typeof(PanelComponentImageHelper), new PropertyMetadata(PanelComponentType.Undefined, OnPanelComponentTypeChanged));

        public static void SetComponentType(DependencyObject element, PanelComponentType value)
        {
            element.SetValue(ComponentTypeProperty, value);
        }

        public static PanelComponentType GetComponentType(DependencyObject element)
        {
            return (PanelComponentType)element.GetValue(ComponentTypeProperty);
        }
    }
}
