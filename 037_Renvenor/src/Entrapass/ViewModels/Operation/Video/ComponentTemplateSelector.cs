/*
 * Chooses a display template for tree items by their runtime type: video cameras, camera details,
 * presets and light video views each get their own template property, and any other item gets
 * null.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    public class ComponentTemplateSelector : DataTemplateSelector
    {
        public HierarchicalDataTemplate VideoCameraTemplate { get; set; }
        public HierarchicalDataTemplate CategoryTemplate { get; set; }
        public HierarchicalDataTemplate CameraDetailsTemplate { get; set; }
        public DataTemplate PresetTemplate { get; set; }
        public DataTemplate LightVideoViewTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            base.SelectTemplate(item, container);

            // The checks use "is" and run in this order, so the first match wins and a subclass of
            // one of these types gets its base type's template.
            if (item is ComponentVideoCamera)
                return VideoCameraTemplate;
            if (item is CameraDetailsInfo)
                return CameraDetailsTemplate;
            if (item is PresetDTO)
                return PresetTemplate;
            if (item is LightVideoViewInfo)
                return LightVideoViewTemplate;
            return null;
        }
    }
}
