/*
 * Turns the attached HybridCamera's LoadingFailure event into a bindable PlaybackError flag. The
 * handler only ever sets the flag to true, so it stays set until a binding or other caller clears
 * it.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Views.Operation.Video;


namespace Renvenor.Entrapass.Views.Behaviors
{
    public class HybridCameraErrorPlaybackBehavior : Behavior<HybridCamera>
    {
        public static readonly DependencyProperty PlaybackErrorProperty =
            DependencyProperty.Register
            ("PlaybackError", typeof(bool), typeof(HybridCameraErrorPlaybackBehavior), new PropertyMetadata(false));

        public bool PlaybackError
        {
            get { return (bool)GetValue(PlaybackErrorProperty); }
            set { SetValue(PlaybackErrorProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // This subscription is paired with the removal in OnDetaching, so a detached behavior
            // no longer receives the camera's events.
            AssociatedObject.LoadingFailure += AssociatedObject_LoadingFailure;
        }

        private void AssociatedObject_LoadingFailure(object sender, EventArgs e)
        {
            PlaybackError = true;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.LoadingFailure -= AssociatedObject_LoadingFailure;
        }
    }
}
