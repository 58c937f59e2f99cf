/*
 * Extends the text-change behavior to compare the current text length with ComparisonValue under
 * ComparisonPredicate and write the outcome to the bindable EvaluationResult. Each change first
 * updates the binding source through the base handler, then reads Text or Password and evaluates
 * it. The result is recomputed only when the text changes, not when ComparisonValue or the
 * predicate changes.
 */
using System.Windows;
using System.Windows.Controls;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class TextBoxContentLengthEvaluationBehavior : TextBoxContentChangedBehavior
    {
        public static readonly DependencyProperty ComparisonValueProperty = DependencyProperty.
            Register("ComparisonValue", typeof(int), typeof(TextBoxContentLengthEvaluationBehavior), new PropertyMetadata(0));

        public int ComparisonValue
        {
            get { return (int)GetValue(ComparisonValueProperty); }
            set { SetValue(ComparisonValueProperty, value); }
        }

        /// <summary>
        /// Starts false and keeps its last value until the next text change.
        /// </summary>
        public static readonly DependencyProperty EvaluationResultProperty = DependencyProperty.
            Register("EvaluationResult", typeof(bool), typeof(TextBoxContentLengthEvaluationBehavior), new PropertyMetadata(false));

        public bool EvaluationResult
        {
            get { return (bool)GetValue(EvaluationResultProperty); }
            set { SetValue(EvaluationResultProperty, value); }
        }

        public static readonly DependencyProperty ComparisonPredicateProperty = DependencyProperty.
            Register("ComparisonPredicate", typeof(ComparisonPredicate), typeof(TextBoxContentLengthEvaluationBehavior), new PropertyMetadata(default(ComparisonPredicate)));

        public ComparisonPredicate ComparisonPredicate
        {
            get { return (ComparisonPredicate)GetValue(ComparisonPredicateProperty); }
            set { SetValue(ComparisonPredicateProperty, value); }
        }


        protected override void OnAssociatedObjectTextChange(object sender, RoutedEventArgs routedEventArgs)
        {
            // The base call runs first so the bound source already holds the new text when the
            // result is set.
            base.OnAssociatedObjectTextChange(sender, routedEventArgs);

            string textToEvaluate;
            if (AssociatedObject is TextBox)
            {
                textToEvaluate = ((TextBox)AssociatedObject).Text;
            }
            else if (AssociatedObject is PasswordBox)
            {
                textToEvaluate = ((PasswordBox)AssociatedObject).Password;
            }
            else
            {
                // Any other element type leaves EvaluationResult unchanged.
                return;
            }

            EvaluationResult = EvaluateTextLength(textToEvaluate);
        }

        private bool EvaluateTextLength(string text)
        {
            // The text's length is checked against ComparisonValue using the chosen predicate. For
            // example, 8 typed characters with a value of 6 compares 8 against 6.
            return text.Length.CompareToWithPredicate(ComparisonValue, ComparisonPredicate);
        }
    }
}
