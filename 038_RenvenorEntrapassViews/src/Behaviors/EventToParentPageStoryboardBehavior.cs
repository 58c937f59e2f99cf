/*
 * Plays the inherited event-driven storyboard against the enclosing Page that GetParentOfType
 * finds for the attached element, not against the element itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

using System.Windows.Media.Animation;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Behaviors;

namespace Renvenor.Entrapass.Views.Behaviors
{
    public class EventToParentPageStoryboardBehavior : EventToStoryboardBehavior
    {
        protected override FrameworkElement GetStoryboardOwner()
        {
            return AssociatedObject.GetParentOfType<Page>();
        }
    }

}
