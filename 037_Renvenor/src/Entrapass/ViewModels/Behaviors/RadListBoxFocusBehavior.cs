/*
 * Moves keyboard focus to a RadListBox when the bound IsFocused becomes true, keeping its current
 * selection. Throws NotSupportedException if the flag becomes true before the behavior is
 * attached.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    [Obsolete("Utiliser ControlFocusBehavior")]
    public class RadListBoxFocusBehavior : Behavior<RadListBox>
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.Register("IsFocused", typeof(bool), typeof(RadListBoxFocusBehavior), new PropertyMetadata(IsFocusedPropertyChangedCallBack));

        public bool IsFocused
        {
            get { return (bool)GetValue(IsFocusedProperty); }
            set { SetValue(IsFocusedProperty, value); }
        }

        /// <summary>
        /// Only a change of value calls this, so IsFocused must return to false before another true
        /// can refocus the list; a change to false does nothing.
        /// </summary>
        private static void IsFocusedPropertyChangedCallBack(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var listBoxFocusBehavior = (RadListBoxFocusBehavior)dependencyObject;
            if ((bool)args.NewValue)
            {
                if (listBoxFocusBehavior.AssociatedObject != null)
                {
                    RadListBox listBox = listBoxFocusBehavior.AssociatedObject;

                    // An empty list, or one with nothing selected (SelectedIndex -1), is not
                    // focused.
                    if (listBox.Items.Count > 0 && listBox.SelectedIndex >= 0)
                    {
                        int selectedIndex = listBox.SelectedIndex;
                        // Clearing the selection before Focus and restoring it afterwards makes
                        // the restore a new selection change made while the list has focus.
                        listBox.SelectedIndex = -1; 
                        listBox.Focus(); 
                        listBox.SelectedIndex = selectedIndex; 
                    }
                }
                else
                {
                    throw new NotSupportedException("This type of control is not supported by RadListBoxFocusBehavior.");
                }
            }
        }
    }
}
