// Stands for Telerik's menus, list box and masked text box (Telerik.Windows.Controls) and their
// routed event arguments (Telerik.Windows): WPF controls that hold their values; the click and
// value-changing events are declared for the behaviors that attach to them.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }

    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);
}

namespace Telerik.Windows.Controls
{
    public class RadListBox : ListBox
    {
    }

    public class RadListBoxItem : ListBoxItem
    {
    }

    public class RadMenu : ItemsControl
    {
        public event RadRoutedEventHandler ItemClick;
    }

    public class RadMenuItem : HeaderedItemsControl
    {
    }

    public class RadContextMenu : ItemsControl
    {
        public static readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu), new PropertyMetadata(null));

        public bool IsOpen { get; set; }

        public event RadRoutedEventHandler ItemClick;

        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            return (RadContextMenu)element.GetValue(ContextMenuProperty);
        }
    }

    public class RadMaskedTextBox : Control
    {
        public string MaskedText { get; set; }

        public event EventHandler<RadMaskedTextBoxValueChangingEventArgs> ValueChanging;
    }

    public class RadMaskedTextBoxValueChangingEventArgs : EventArgs
    {
        public object NewValue { get; set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// Requery requests go to WPF's command manager.
    /// </summary>
    public static class CommandManager
    {
        public static event EventHandler RequerySuggested
        {
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }
    }

    public static class ParentOfTypeExtensions
    {
        /// <summary>
        /// The nearest ancestor of the given type in the visual tree, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = System.Windows.Media.VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            return (T)parent;
        }
    }
}
