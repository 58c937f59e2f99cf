/*
 * Applies a command's FluentValidation validator to its source object and reflects the result on
 * the command's widget tree. ValidateAsync runs the validator, fills the summary label from errors
 * without a property name, clears all earlier marks, then styles each binding whose source path
 * matches a failing property and shows its message. GetAllBindings gathers the bindings of the
 * content widget and every nested content widget, and IsSourcePath matches a dotted property name
 * to a binding. RemoveError undoes the marks, and ResetValidation applies it to every binding when
 * validation passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public static class Validations
    {
        public static async Task<bool> ValidateAsync(CommandModel model, CancellationToken cancellationToken)
        {
            // Without a validator, or when the widget cannot hold bindings, nothing is validated
            // or marked and true is returned.
            if (model.Validator == null || !(model.Widget is ContentWidgetBase contentWidgetBase))
            {
                return true;
            }

            // Validates model.Source as a whole, honouring the token, before any widget is
            // touched.
            var validationResult = await model.Validator.ValidateAsync(new FluentValidation.ValidationContext<object>(model.Source), cancellationToken);

            var modelType = model.Source.GetType();

            if (validationResult.IsValid)
            {
                ResetValidation(model);
            }
            else
            {
                if (model.ErrorSummaryLabel != null)
                {
                    model.ErrorSummaryLabel.Visibility = ENVisibility.Visible;
                }

                if (model.ErrorSummaryLabel != null)
                {
                    // Errors with a null or empty PropertyName are form-level and go to the
                    // summary: aggregated, each one's ToString is placed on its own line;
                    // otherwise only the first is shown. With no such errors the text becomes
                    // empty when aggregated and null otherwise.
                    if (model.AggregateErrorMessages)
                    {
                        model.ErrorSummaryLabel.Text = string.Join(System.Environment.NewLine,
                            validationResult.Errors.Where(error => string.IsNullOrEmpty(error.PropertyName)));
                    }
                    else
                    {
                        model.ErrorSummaryLabel.Text = validationResult.Errors
                            .FirstOrDefault(error => string.IsNullOrEmpty(error.PropertyName))?.ToString();
                    }
                }

                var bindings = GetAllBindings(contentWidgetBase);

                // Marks from the previous run are cleared first, so fields that now pass lose
                // their styling before the new failures are applied.
                bindings.ForEach(binding => RemoveError(binding));

                foreach (var error in validationResult.Errors)
                {
                    foreach (var binding in bindings)
                    {
                        // Checked once per error and binding pair, so a long error list can be
                        // abandoned between marks.
                        cancellationToken.ThrowIfCancellationRequested(); // check for cancellation

                        if (error.PropertyName == null)
                        {
                            continue;
                        }

                        // A comma-separated PropertyName lets one failure mark several fields; for
                        // example "NewPassword,NewPasswordConfirm" marks both bindings whose paths
                        // match.
                        var propertyNames = error.PropertyName.Split(',');

                        foreach (var propertyName in propertyNames)
                        {
                            if (!model.Validator.CanValidateInstancesOfType(modelType))
                            {
                                continue;
                            }

                            // When the failure carries a CustomState, it must be the very instance
                            // used as the binding's Source (a reference comparison on object),
                            // which restricts the mark to one of several bindings with the same
                            // path.
                            if (error.CustomState != null && error.CustomState != binding.Source)
                            {
                                continue;
                            }

                            if (!IsSourcePath(binding, propertyName))
                            {
                                continue;
                            }

                            if (binding.Control is NWidget widget)
                            {
                                widget.AddUserClass("ControlError", false);
                            }

                            if (binding.ErrorMessageLabel != null)
                            {
                                // If several failures hit bindings that share one message label,
                                // the text of the last match written remains.
                                binding.ErrorMessageLabel.Text = error.ErrorMessage;
                                binding.ErrorMessageLabel.Visibility = ENVisibility.Visible;
                            }

                            foreach (var errorWidget in binding.ErrorAssociationWidget)
                            {
                                errorWidget?.AddUserClass("WidgetError", false);
                            }
                        }
                    }
                }
            }

            return validationResult.IsValid;
        }

        public static void ResetValidation(CommandModel model)
        {
            if (model.ErrorSummaryLabel != null)
            {
                model.ErrorSummaryLabel.Visibility = ENVisibility.Collapsed;
            }

            // Passes model.Widget as ContentWidgetBase; GetAllBindings iterates its Controls, so a
            // widget of another type has no bindings to clear and is skipped.
            if (model.Widget is ContentWidgetBase contentWidgetBase)
            {
                GetAllBindings(contentWidgetBase).ForEach(RemoveError);
            }
        }

        /// <summary>
        /// Whether a property name such as "Model.Name" is the binding's source path: the same
        /// last property, on the object that the name's path leads to from the binding's Source.
        /// </summary>
        private static bool IsSourcePath(BindingModel binding, string propertyName)
        {
            var names = propertyName.Split('.');
            // Example: "Model.Name" splits into two names, so the binding's SourceProperty must
            // have Count 2 and a ToString equal to "Name"; a plain "Name" needs Count 1.
            if (names.Length != binding.SourceProperty.Count || names[names.Length - 1] != binding.SourceProperty.ToString())
            {
                return false;
            }

            object owner = binding.Source;
            // Walks every name but the last by reflection, starting from binding.Source; a missing
            // property or a null value along the way leaves owner null and the match fails. For
            // "Name" the loop does nothing and owner stays binding.Source.
            for (int i = 0; i < names.Length - 1 && owner != null; i++)
            {
                owner = owner.GetType().GetProperty(names[i])?.GetValue(owner);
            }

            // Requires the same object instance, not merely an equal one, that the binding's own
            // path resolves to.
            return owner != null && ReferenceEquals(owner, binding.SourceProperty.GetLastObjectInstance(binding.Source));
        }

        /// <summary>
        /// Undoes every mark ValidateAsync can set on a binding: the control's ControlError class,
        /// each associated widget's WidgetError class and the visible message label.
        /// </summary>
        private static void RemoveError(BindingModel binding)
        {
            if (binding.Control is NWidget widget)
            {
                widget.RemoveUserClass("ControlError");
            }

            foreach (var errorWidget in binding.ErrorAssociationWidget)
            {
                if (errorWidget == null)
                {
                    continue;
                }

                errorWidget.RemoveUserClass("WidgetError");
            }

            if (binding.ErrorMessageLabel != null)
            {
                binding.ErrorMessageLabel.Visibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Depth-first: bindings of nested content widgets come before the widget's own, and only
        /// children that are themselves ContentWidgetBase are searched, so other controls
        /// contribute nothing.
        /// </summary>
        private static IEnumerable<BindingModel> GetAllBindings(ContentWidgetBase contentWidgetBase)
        {
            var result = new List<BindingModel>();

            foreach (var control in contentWidgetBase.Controls)
            {
                if (control is ContentWidgetBase c)
                {
                    foreach (var innerBinding in GetAllBindings(c))
                    {
                        result.Add(innerBinding);
                    }
                }
            }

            foreach (var binding in contentWidgetBase.Bindings)
            {
                result.Add(binding);
            }

            return result;
        }
    }
}
