/*
 * When the attached button is clicked, pushes the current values of input controls under
 * RootFrameWorkElement into their binding sources, so the bound model gets edits that their
 * bindings have not yet sent. Text box Text bindings are updated on every click. Date picker
 * SelectedDate bindings and SelectedItem bindings of the views' own ComboBox type are updated too,
 * unless RefreshTextBoxesOnly is true. The click handler walks the descendants of
 * RootFrameWorkElement, so that property needs a value before the button is clicked.
 */
namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;


    using ComboBox = Renvenor.Entrapass.Views.Controls.ComboBox;

    public class ButttonBindingExpressionSourceUpdateBehavior : Behavior<Button>
    {
        /// <summary>
        /// Root of the subtree whose descendant controls are searched on each click.
        /// </summary>
        public static readonly DependencyProperty RootFrameWorkElementProperty = DependencyProperty.Register(
            "RootFrameWorkElement",
            typeof(FrameworkElement),
            typeof(ButttonBindingExpressionSourceUpdateBehavior),
            new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false, so date pickers and combo boxes are refreshed unless this is set.
        /// </summary>
        public static readonly DependencyProperty RefreshTextBoxesOnlyProperty = DependencyProperty.Register(
            "RefreshTextBoxesOnly",
            typeof(bool),
            typeof(ButttonBindingExpressionSourceUpdateBehavior),
            new PropertyMetadata(false));

        #region Public Properties

        public FrameworkElement RootFrameWorkElement
        {
            get
            {
                return (FrameworkElement)this.GetValue(RootFrameWorkElementProperty);
            }

            set
            {
                this.SetValue(RootFrameWorkElementProperty, value);
            }
        }

        public bool RefreshTextBoxesOnly
        {
           get
            {
                return (bool)this.GetValue(RefreshTextBoxesOnlyProperty); 
            }

            set
            {
                this.SetValue(RefreshTextBoxesOnlyProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Click += this.AssociatedObjectClick;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the AssociatedObject.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= AssociatedObjectClick;
        }

        private void AssociatedObjectClick(object sender, RoutedEventArgs e)
        {
            // The descendant list is built once per click and then filtered by control type below.
            var children = RootFrameWorkElement.GetChildrenOfType<Control>().ToList();
            // Controls whose property has no binding give a null expression and are skipped.
            children.OfType<TextBox>()
                .Select(textBox => textBox.GetBindingExpression(TextBox.TextProperty))
                .Where(bindingExpression => bindingExpression != null)
                .ForEach(bindingExpression => bindingExpression.UpdateSource());

            if(!RefreshTextBoxesOnly)
            {                    
                children.OfType<DatePicker>()
                .Select(
                    (datePicker) =>
                        {
                            DateTime result;
                            // When a bound picker has text but SelectedDate is still null, the
                            // text is parsed and written to SelectedDate first, so the push
                            // carries the typed date rather than null. Text that does not parse
                            // leaves SelectedDate null.
                            if (datePicker.GetBindingExpression(DatePicker.SelectedDateProperty) != null
                                && !datePicker.SelectedDate.HasValue && DateTime.TryParse(datePicker.Text, out result))
                            {
                                datePicker.SelectedDate = result;
                            }

                            // The expression is fetched again after any SelectedDate change.
                            // Pickers without a binding return null and are filtered out next.
                            return datePicker.GetBindingExpression(DatePicker.SelectedDateProperty);
                        })
                .Where(bindingExpression => bindingExpression != null)
                .ForEach(bindingExpression => bindingExpression.UpdateSource());

                // ComboBox here is the alias for the views' control type, so only that type and
                // its subclasses match, through its own SelectedItemProperty.
                children.OfType<ComboBox>()
                .Select(comboBox => comboBox.GetBindingExpression(ComboBox.SelectedItemProperty))
                .Where(bindingExpression => bindingExpression != null)
                .ForEach(bindingExpression => bindingExpression.UpdateSource());
            }
        }

        #endregion
    }
}
