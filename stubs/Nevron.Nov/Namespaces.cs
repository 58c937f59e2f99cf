// Stand-in for the Nevron Open Vision library: namespaces that the project imports but takes no type from.

namespace Nevron.Nov.Animation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.ComponentModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.DataBinding
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.DataFormats
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.DataVisualization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Documents
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Editors
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Entrapass
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Examples.Wpf
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Formats
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Formatters
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Formatting
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Globalization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Graphics.Drawing2D
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Host.Tasks
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Host.Wpf
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Input
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Packaging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Presentation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Primitives
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Style
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Styles
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Table
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Text.Designers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.TrueType
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.Factory
{
    internal static class NamespaceMarker
    {
    }
}


namespace Nevron.Nov.UI.NamedStyles
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.Picker
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.STime
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.Security
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.UI.Windows
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Widgets
{
    internal static class NamespaceMarker
    {
    }
}

namespace Nevron.Nov.Xml
{
    internal static class NamespaceMarker
    {
    }
}
