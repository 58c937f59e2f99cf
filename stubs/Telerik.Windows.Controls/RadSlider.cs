// Stands for Telerik's RadSlider (Telerik.Windows.Controls): WPF's slider holding the largest span
// allowed between its selection's two thumbs.
namespace Telerik.Windows.Controls
{
    public class RadSlider : System.Windows.Controls.Slider
    {
        public double MaximumRangeSpan { get; set; }
    }
}
