/*
 * View named "PresetView" that wraps a PresetControl built from a camera's view model. Its content
 * widget is the control's widget, and the control stays reachable for callers through
 * PresetControl.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    using Nevron.Nov.DataStructures;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.PlatformDependent;

    public class PresetView : ViewBase
    {
        private PresetControl presetControl;

        public PresetView(VideoCameraViewModel viewModel) : 
            base("PresetView")
        {
            // The control is created through the base class's CreateControl factory and kept for
            // GetContentWidget and the property.
            presetControl = CreateControl<PresetControl>(() => new PresetControl(viewModel));
        }

        public PresetControl PresetControl
        {
            get => presetControl;
        }

        protected override NWidget GetContentWidget()
        {
            return presetControl.GetWidget();
        }
    }
}
