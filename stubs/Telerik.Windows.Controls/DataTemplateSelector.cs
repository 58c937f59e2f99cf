// Stands for Telerik's DataTemplateSelector (Telerik.Windows.Controls), the template selector of
// its Silverlight controls; here it is WPF's, so the selectors serve WPF controls too.
namespace Telerik.Windows.Controls
{
    public class DataTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
    }
}
