/*
 * Copies an attached Visibility value onto a DataGrid column's own Visibility whenever it changes,
 * so a value set on the attached property in XAML or by a binding drives the column.
 */
using System.Windows;
using System.Windows.Controls;

namespace Renvenor.Entrapass.Views.AttachProperties
{
    public class DataGridColumnVisibilityProperty
    {
        /// <summary>
        /// The default is Visible, so the callback runs only when the value differs from the
        /// previous one; setting Visible on a column that never had it set changes nothing.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
         DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(DataGridTemplateColumn),
         new PropertyMetadata(Visibility.Visible, OnVisibilityPropertyChangedCallback));

        /// <summary>
        /// Callback for change in Visibility property.
        /// </summary>
        /// <param name="dependencyObject">Dependency object.</param>
        /// <param name="args">Event args.</param>
        private static void OnVisibilityPropertyChangedCallback(DependencyObject dependencyObject,
         DependencyPropertyChangedEventArgs args)
        {
            // This is a direct cast, so attaching this property to anything that is not a
            // DataGridColumn throws InvalidCastException.
            var dataGridColumn = (DataGridColumn)dependencyObject;
            dataGridColumn.Visibility = (Visibility)args.NewValue;
        }

        public static void SetVisibility(DependencyObject element, Visibility value)
        {
            element.SetValue(VisibilityProperty, value);
        }

        public static Visibility GetVisibility(DependencyObject element)
        {
            return (Visibility)element.GetValue(VisibilityProperty);
        }
    }
}
