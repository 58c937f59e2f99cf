/*
 * Attaches to a video view panel but adds nothing beyond the base attach and detach steps.
 */
using System.Windows.Interactivity;
using Renvenor.Entrapass.Views.Operation.Video;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class ProgressiveVideosLoadingBehavior : Behavior<VideoViewPanel>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
        }
    }
}
