/*
 * Lets a bound value reset a timeline control. Every change of the InitToken Guid calls
 * InitTimeLine on the attached control, so a view model asks for a re-initialization by assigning
 * a new Guid.
 */
using System;
using System.Windows;
using Renvenor.Entrapass.Views.Controls.EventsTimeLine;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class EventTimeLineControlResetBehavior : Behavior<TimeLineControl>
    {
        /// <summary>
        /// The default is the empty Guid. Assigning the value already held fires no callback, so
        /// each reset needs a different Guid.
        /// </summary>
        public static readonly DependencyProperty InitTokenProperty = DependencyProperty
            .Register("InitToken", typeof(Guid), typeof(EventTimeLineControlResetBehavior), new PropertyMetadata(default(Guid), PropertyChangedCallback));

        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var @this = (EventTimeLineControlResetBehavior)dependencyObject;
            @this.AssociatedObject.InitTimeLine();
        }

        public Guid InitToken
        {
            get { return (Guid)GetValue(InitTokenProperty); }
            set { SetValue(InitTokenProperty, value); }
        }
    }
}
