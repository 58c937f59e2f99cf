/*
 * Starts a named storyboard whenever a named event fires on the attached element. The event is
 * resolved by name through Rx when the behavior attaches. Each firing is mapped to the element
 * returned by GetStoryboardOwner, and that element's name scope is searched for the Storyboard
 * name.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class EventToStoryboardBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty EventNameProperty =
                DependencyProperty.Register("EventName", typeof(string), typeof(EventToStoryboardBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty StoryboardProperty =
            DependencyProperty.Register("Storyboard", typeof(string), typeof(EventToStoryboardBehavior), new PropertyMetadata(null));

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public string Storyboard
        {
            get { return (string)GetValue(StoryboardProperty); }
            set { SetValue(StoryboardProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            var eventObservable = Observable.FromEventPattern(AssociatedObject, EventName);

            eventObservable.Select((_ => GetStoryboardOwner())).Subscribe(owner => ((Storyboard)owner.FindName(Storyboard)).Begin());
        }

        /// <summary>
        /// Subclasses can override this to look up the storyboard in another element's name scope;
        /// it is called on each event, not once at attach.
        /// </summary>
        protected virtual FrameworkElement GetStoryboardOwner()
        {
            return AssociatedObject;
        }
    }
}
