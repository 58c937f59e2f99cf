// Stands for Silverlight's System.Windows.Controls.HyperlinkButton, a button shown as a link,
// which WPF lacks. The XAML namespace of WPF's controls takes in this assembly's controls, so that
// views name them without a prefix as Silverlight's did.
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]

namespace System.Windows.Controls
{
    public class HyperlinkButton : ButtonBase
    {
    }
}
