/*
 * Validates the action scheduler detail view model with FluentValidation: the primary name must
 * not be empty, and two custom rules over the whole model check dates, delay and component
 * selection. The start year is always checked. The end year, and that the end falls after the
 * start to the minute, are checked only while the end-date box is visible, and the delay range
 * only while its mask box is visible. Failures are keyed by the names of the properties involved.
 */
using System;
using FluentValidation;
using FluentValidation.Validators;
using EnumerableExtensions = System.Linq.Enumerable;
using SRResources = Renvenor.Entrapass.Web.UI.Resources.SR;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler.DetailView
{
    public class ActionSchedulerValidator : AbstractValidator<ActionSchedulerDetailViewModel>
    {
        /// <summary>
        /// Years above this constant fail on either date.
        /// </summary>
        private const int MaxYear = 2063;
        private readonly TimeSpan minTime;
        private readonly TimeSpan maxTime;

        public ActionSchedulerValidator()
        {
            // The delay must fall in the inclusive range from one second to eighteen hours.
            minTime = new TimeSpan(0, 0, 1);
            maxTime = new TimeSpan(18, 0, 0);

            DefaultValidatorOptions.WithMessage(
                    DefaultValidatorExtensions.NotEmpty(RuleFor(x => x.PrimaryName)), SRResources.MandatoryField);

            // RuleFor(x => x) hands the whole view model to each custom method.
            DefaultValidatorExtensions.Custom(RuleFor(x => x), DateTimeValidation);
            DefaultValidatorExtensions.Custom(RuleFor(x => x), ComponentValidation);
        }

        private void DateTimeValidation(ActionSchedulerDetailViewModel viewModel, CustomContext context)
        {
            // A missing date becomes DateTime.MinValue, whose year is 1, so it passes the year
            // check.
            DateTime startDate = viewModel.ActionSchedulerModel.StartDate.GetValueOrDefault();
            DateTime endDate = viewModel.ActionSchedulerModel.EndDate.GetValueOrDefault();

            if (startDate.Year > MaxYear)
            {
                context.AddFailure(nameof(viewModel.ActionSchedulerModel.StartDate), SRResources.TheMaximumYear);
            }

            // End-date checks are skipped entirely when the end-date box is not visible.
            if (viewModel.EndDatePairBoxVisibility == Nevron.Nov.UI.ENVisibility.Visible)
            {
                // this will check for a valid year
                if (endDate.Year > MaxYear)
                {
                    context.AddFailure(nameof(viewModel.ActionSchedulerModel.EndDate), SRResources.TheMaximumYear);
                }
                else
                {
                    // The comparison ignores the time of day; a negative result, meaning the end
                    // is on a later day, passes with no further check.
                    int dateComparer = startDate.Date.CompareTo(endDate.Date);

                    if (dateComparer == 0 || dateComparer > 0)
                    {
                        // comparing the hours and the minutes
                        if (dateComparer == 0)
                        {
                            // On the same day the end must be later by hour and minute, with
                            // seconds ignored: start 10:30 and end 10:30 fails, while end 10:31
                            // passes.
                            if (startDate.Hour > endDate.Hour || (startDate.Hour == endDate.Hour && startDate.Minute >= endDate.Minute))
                            {
                                // this will check if the end hours are same or greater than the start hour;
                                context.AddFailure(nameof(viewModel.ActionSchedulerModel.EndDate), SRResources.TheEndDateMustBeSuperior);
                            }
                        }
                        else
                        {
                            // this will check if the end dates are same or greater than the start date;
                            context.AddFailure(nameof(viewModel.ActionSchedulerModel.EndDate), SRResources.TheEndDateMustBeSuperior);
                        }
                    }
                }
            }

            if (viewModel.MaskTextPairBoxVisibility == Nevron.Nov.UI.ENVisibility.Visible)
            {
                // A missing delay becomes zero, which fails the one-second minimum.
                TimeSpan delayTimeSpan = viewModel.ActionSchedulerModel.Delay.GetValueOrDefault();

                if (delayTimeSpan < minTime || delayTimeSpan > maxTime)
                {
                    context.AddFailure(nameof(viewModel.ActionSchedulerModel.Delay), SRResources.ActionUnlockTimeError);
                }
            }
        }

        /// <summary>
        /// Besides adding the failure, this makes the component-count error visible on the view
        /// model; the failure is keyed to AddButtonText.
        /// </summary>
        private void ComponentValidation(ActionSchedulerDetailViewModel viewModel, CustomContext context)
        {
            if (!EnumerableExtensions.Any(viewModel.SelectedComponentList))
            {
                viewModel.ComponentCountErrorVisibility = Nevron.Nov.UI.ENVisibility.Visible;
                context.AddFailure(nameof(viewModel.AddButtonText), SRResources.PleaseSelectAtLeastOneComponent);
            }
        }
    }
}
