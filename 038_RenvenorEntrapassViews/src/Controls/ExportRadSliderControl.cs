using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.Controls
{
    /// <summary>
    /// The playback's export slider: the span between its two thumbs is the video exported.
    /// </summary>
    public class ExportRadSliderControl : RadSlider
    {
    }
}
