/*
 * Mirrors the attached HybridCamera's loading lifecycle in the IsLoading dependency property.
 * LoadingStarted sets it to true, and any of LoadingSuccess, LoadingFailure or VideoStopped sets
 * it back to false, so bindings can show a busy state only while a load is in progress.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Renvenor.Entrapass.Views.Operation.Video;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class HybridCameraLoadStateBehavior : Behavior<HybridCamera>
    {
        public static readonly DependencyProperty IsLoadingProperty =
            DependencyProperty.Register
            ("IsLoading", typeof(bool), typeof(HybridCameraLoadStateBehavior), new PropertyMetadata(false));

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            // The setter is private, so through this class's API only the event handlers below
            // change the value.
            private set { SetValue(IsLoadingProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.LoadingStarted += AssociatedObject_LoadingStarted;
            AssociatedObject.LoadingSuccess += AssociatedObject_LoadingSuccess;
            AssociatedObject.LoadingFailure += AssociatedObject_LoadingFailure;
            // VideoStopped also ends the loading state, so stopping the video before loading
            // finishes does not leave IsLoading stuck at true.
            AssociatedObject.VideoStopped += AssociatedObject_VideoStopped; 
        }

        private void AssociatedObject_VideoStopped(object sender, EventArgs e)
        {
            IsLoading = false;
        }

        private void AssociatedObject_LoadingSuccess(object sender, EventArgs e)
        {
            IsLoading = false;
        }

        private void AssociatedObject_LoadingFailure(object sender, EventArgs e)
        {
            IsLoading = false;
        }

        private void AssociatedObject_LoadingStarted(object sender, EventArgs e)
        {
            IsLoading = true;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            // Every handler added in OnAttached is removed here, so the camera keeps no references
            // to a detached behavior.
            AssociatedObject.LoadingStarted -= AssociatedObject_LoadingStarted;
            AssociatedObject.LoadingSuccess -= AssociatedObject_LoadingSuccess;
            AssociatedObject.LoadingFailure -= AssociatedObject_LoadingFailure;
            AssociatedObject.VideoStopped -= AssociatedObject_VideoStopped;
        }
    }
}
