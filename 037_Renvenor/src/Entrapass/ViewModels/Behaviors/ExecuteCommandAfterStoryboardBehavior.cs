/*
 * Runs an ICommand when a named Storyboard finishes. The Storyboard property holds a name, not an
 * object: on each Loaded of the associated element the name is resolved with FindName in the
 * element's namescope. The Completed handler is moved from any storyboard found earlier to the new
 * one. The reference is kept so that OnDetaching can unhook it, and completion calls
 * Command.Execute with a null parameter.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class ExecuteCommandAfterStoryboardBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ExecuteCommandAfterStoryboardBehavior),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Holds the x:Name of the storyboard, resolved on each Loaded rather than when this
        /// property changes.
        /// </summary>
        public static readonly DependencyProperty StoryboardProperty =
            DependencyProperty.Register("Storyboard", typeof (string), typeof (ExecuteCommandAfterStoryboardBehavior),
                                        new PropertyMetadata(null));

        /// <summary>
        /// The storyboard currently subscribed to; null until the first Loaded.
        /// </summary>
        private Storyboard _associatedStoryboard;

        /// <summary>
        /// Gets or sets the command executed when the storyboard has completed.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return (ICommand) this.GetValue(ExecuteCommandAfterStoryboardBehavior.CommandProperty);
            }
            set
            {
                this.SetValue(ExecuteCommandAfterStoryboardBehavior.CommandProperty, value);
            }
        }

        public string Storyboard
        {
            get
            {
                return
                    (string) this.GetValue(ExecuteCommandAfterStoryboardBehavior.StoryboardProperty);
            }
            set
            {
                this.SetValue(ExecuteCommandAfterStoryboardBehavior.StoryboardProperty, value);
            }
        }

        /// <summary>
        /// Called after the behavior is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        /// <summary>
        /// Called when the behavior is being detached.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (_associatedStoryboard != null)
            {
                _associatedStoryboard.Completed -= ExecuteCommandAfterStoryboardBehavior_Completed;
            }

            this.AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, so the old subscription is removed first to avoid
            // running the command twice per completion.
            if (_associatedStoryboard != null)
            {
                _associatedStoryboard.Completed -= ExecuteCommandAfterStoryboardBehavior_Completed;
            }
            // If no element has this name, FindName returns null and the next line throws
            // NullReferenceException; a named element that is not a Storyboard makes the cast
            // throw InvalidCastException.
            _associatedStoryboard =
                (Storyboard)this.AssociatedObject.FindName(Storyboard);
            _associatedStoryboard.Completed += ExecuteCommandAfterStoryboardBehavior_Completed;
        }

        private void ExecuteCommandAfterStoryboardBehavior_Completed(object sender, EventArgs e)
        {
            // CanExecute is not checked here and the parameter is always null; Command must be
            // non-null when the storyboard completes.
            Command.Execute(null);
        }
    }
}
