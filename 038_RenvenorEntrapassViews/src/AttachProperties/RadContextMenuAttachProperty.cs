/*
 * Lets a RadContextMenu run one ICommand for whichever item is clicked, passing that RadMenuItem's
 * DataContext as the parameter. Setting the command ties the ItemClick handler to the menu's
 * Loaded and Unloaded events. The handler reads the command back from the menu at click time.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.Views.AttachProperties
{
    public static class RadContextMenuAttachProperty
    {
        public static readonly DependencyProperty ItemCommandProperty =
           DependencyProperty.RegisterAttached("ItemCommand", typeof(ICommand), typeof(RadContextMenu), new PropertyMetadata(null, OnItemCommandChanged));

        private static void OnItemCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var contextMenu = d as RadContextMenu;
            if (contextMenu != null)
            {
                // Removing before adding, here and on Loaded, keeps at most one handler attached
                // even if the menu loads more than once.
                contextMenu.ItemClick -= contextMenu_ItemClick;
                contextMenu.ObserveLoaded().Subscribe(_ =>
                {
                    contextMenu.ItemClick -= contextMenu_ItemClick;
                    contextMenu.ItemClick += contextMenu_ItemClick;
                });
                contextMenu.ObserveUnloaded().Subscribe(_ => contextMenu.ItemClick -= contextMenu_ItemClick);
            }
        }

        private static void contextMenu_ItemClick(object sender, RadRoutedEventArgs e)
        {
            var command = GetItemCommand(sender as RadContextMenu);
            // The cast assumes the click came from a RadMenuItem; any other source throws
            // InvalidCastException.
            var parameter = ((RadMenuItem)e.Source).DataContext;
            // A null command, or CanExecute returning false, makes the click do nothing.
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        public static void SetItemCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(ItemCommandProperty, value);
        }

        public static ICommand GetItemCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(ItemCommandProperty);
        }
    }
}
