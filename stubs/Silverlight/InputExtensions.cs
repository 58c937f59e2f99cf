// Stands for members of Silverlight's input and visual tree APIs that WPF names otherwise:
// Silverlight's single Ctrl key (WPF's left Ctrl key), FocusManager.GetFocusedElement() of the
// application (WPF's keyboard focus), the PasswordBox's Password property (a dependency property in
// Silverlight, none in WPF: registered here), and VisualTreeHelper.FindElementsInHostCoordinates
// (the elements of a subtree under a point of the host, topmost first, with their ancestors).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace System.Windows.Input
{
    public static class SilverlightInputExtensions
    {
        extension(Key)
        {
            public static Key Ctrl
            {
                get { return Key.LeftCtrl; }
            }
        }

        extension(FocusManager)
        {
            public static object GetFocusedElement()
            {
                return Keyboard.FocusedElement;
            }
        }
    }
}

namespace System.Windows.Controls
{
    public static class SilverlightPasswordBoxExtensions
    {
        private static readonly DependencyProperty passwordProperty =
            DependencyProperty.Register("Password", typeof(string), typeof(PasswordBox));

        extension(PasswordBox)
        {
            public static DependencyProperty PasswordProperty
            {
                get { return passwordProperty; }
            }
        }
    }
}

namespace System.Windows.Media
{
    public static class SilverlightVisualTreeHelperExtensions
    {
        extension(VisualTreeHelper)
        {
            public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point intersectingPoint, UIElement subtree)
            {
                var root = (Visual)subtree;
                while (VisualTreeHelper.GetParent(root) is Visual parent)
                    root = parent;
                var point = root == subtree ? intersectingPoint : root.TransformToDescendant(subtree).Transform(intersectingPoint);

                var found = new List<UIElement>();
                VisualTreeHelper.HitTest(subtree, null, result =>
                {
                    for (var hit = result.VisualHit; hit != null; hit = VisualTreeHelper.GetParent(hit))
                    {
                        if (hit is UIElement element && !found.Contains(element))
                            found.Add(element);
                        if (hit == subtree)
                            break;
                    }
                    return HitTestResultBehavior.Continue;
                }, new PointHitTestParameters(point));
                return found;
            }
        }
    }
}
