/*
 * Loads an image from a URI into an Image control and returns async data that signals when loading
 * succeeds or fails. A BitmapImage is created with the given options. The observable is wired to
 * its ImageOpened event for success and to the first ImageFailed event, whose exception reaches
 * the observer as OnError.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Indeed;

namespace System.Windows.Controls
{
   public static class ImageExtensions
   {
	   public static IAsyncData<Unit> ObserveLoadedImage(this Image image, Uri uri, BitmapCreateOptions options = BitmapCreateOptions.None)
      {
         var bitmap = new BitmapImage{UriSource = uri, CreateOptions = options};
         var loaded = Observable.Create<Unit>(o=>
                          {
                             // An ImageFailed exception is thrown inside the event handler and
                             // sent to observer o.
                             Observable.FromEventPattern<ExceptionRoutedEventArgs>(bitmap, "ImageFailed").Take(1)
                                .Do(e => { throw e.EventArgs.ErrorException; })
                                .Subscribe(_ => { }, o.OnError);
                             return Observable.FromEventPattern<RoutedEventArgs>(bitmap, "ImageOpened").Select(_=>Unit.Default).AsAsyncData().Subscribe(o);
                          });
         // The Create body runs per subscription, so the event handlers attach only when the
         // returned data is subscribed.
         image.Source = bitmap;

         return loaded.AsAsyncData();
      }
   }
}
