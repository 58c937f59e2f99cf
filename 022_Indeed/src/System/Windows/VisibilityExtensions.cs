/*
 * Flips visibility: Visible becomes Collapsed, and any other value becomes Visible.
 */
namespace System.Windows
{
    public static class VisibilityExtensions
    {
        public static Visibility Inverse(this Visibility visibility)
        {
            return visibility==Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
