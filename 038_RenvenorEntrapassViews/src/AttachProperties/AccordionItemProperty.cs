/*
 * Attached boolean that drives an accordion item's selection: marking the item expanded selects
 * it, and clearing the flag deselects it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Renvenor.Entrapass.Views.AttachProperties
{
    public static class AccordionItemProperty
    {
        // Using a DependencyProperty as the backing store for IsExpand.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsExpandProperty =
            DependencyProperty.RegisterAttached("IsExpand", typeof(bool), typeof(AccordionItem), new PropertyMetadata(false, OnIsExpandChanged));



        private static void OnIsExpandChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AccordionItem accordionItem = (AccordionItem)sender;

            var value = (bool)args.NewValue;
            // Setting the opposite value first makes the next assignment a real change, so
            // selection handlers run even when IsSelected already matched the new value.
            accordionItem.IsSelected = !value;
            accordionItem.IsSelected = value;
        }

        public static void SetIsExpand(UIElement element, Boolean value)
        {
            element.SetValue(IsExpandProperty, value);
        }

        public static Boolean GetIsExpand(UIElement element)
        {
            return (Boolean)element.GetValue(IsExpandProperty);
        }
    }
}
