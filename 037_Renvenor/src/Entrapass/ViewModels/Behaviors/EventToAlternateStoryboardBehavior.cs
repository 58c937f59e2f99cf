/*
 * Plays one of two named storyboards each time a named event fires on the attached element,
 * alternating between them. The event is looked up by name through Rx when the behavior attaches,
 * so EventName must already be set by then. The storyboards are found with FindName on the element
 * at each firing and cast to Storyboard.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class EventToAlternateStoryboardBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// False means the next event plays InitialStoryboard; it flips after every event, so the
        /// first, third and fifth events play InitialStoryboard and the second and fourth play
        /// AlternativeStoryboard.
        /// </summary>
        private bool state;

        public static readonly DependencyProperty EventNameProperty =
                        DependencyProperty.Register("EventName", typeof(string), typeof(EventToAlternateStoryboardBehavior), new PropertyMetadata(null));

        /// <summary>
        /// InitialStoryboard and AlternativeStoryboard hold names of storyboards in the element's
        /// name scope, not storyboard objects.
        /// </summary>
        public static readonly DependencyProperty InitialStoryboardProperty =
            DependencyProperty.Register("InitialStoryboard", typeof(string), typeof(EventToAlternateStoryboardBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty AlternativeStoryboardProperty =
            DependencyProperty.Register("AlternativeStoryboard", typeof(string), typeof(EventToAlternateStoryboardBehavior), new PropertyMetadata(null));

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public string InitialStoryboard
        {
            get { return (string)GetValue(InitialStoryboardProperty); }
            set { SetValue(InitialStoryboardProperty, value); }
        }

        public string AlternativeStoryboard
        {
            get { return (string)GetValue(AlternativeStoryboardProperty); }
            set { SetValue(AlternativeStoryboardProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            Observable.FromEventPattern(AssociatedObject, EventName).Subscribe(x =>
                                                                       {
                                                                           if (state)((Storyboard)AssociatedObject.FindName(AlternativeStoryboard)).Begin();
                                                                           else  ((Storyboard)AssociatedObject.FindName(InitialStoryboard)).Begin();
                                                                           state = !state;
            });
        }
    }
}
