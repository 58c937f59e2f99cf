/*
 * Checks a single schedule interval: at least one weekday or holiday must be ticked, and its times
 * must stay within one day and run forward. The day check and the time checks are independent, so
 * one interval can yield two failures. The time checks stop at the first one that fails.
 */
using FluentValidation;
using FluentValidation.Validators;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.Edit
{
    public class ScheduleIntervalValidator : AbstractValidator<ScheduleIntervalModel>
    {
        public ScheduleIntervalValidator()
        {
            RuleFor(x => x).Custom((ScheduleIntervalModel viewModel, CustomContext context) =>
            {
                if (viewModel.Monday == false &&
                viewModel.Tuesday == false &&
                viewModel.Wednesday == false &&
                viewModel.Thursday == false &&
                viewModel.Friday == false &&
                viewModel.Saturday == false &&
                viewModel.Sunday == false &&
                viewModel.Holiday1 == false &&
                viewModel.Holiday2 == false &&
                viewModel.Holiday3 == false &&
                viewModel.Holiday4 == false)
                {
                    // The null property name makes this a failure of the interval as a whole
                    // rather than of one field.
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, SR.ErrorInterval));
                }
                
                // TimeSpan.FromDays(1) is 24:00, and that exact value passes. Intervals such as
                // 08:00–08:00 or 22:00–02:00 fail the last check, because an interval cannot cross
                // midnight. CustomState carries the interval, which identifies the row that
                // failed.
                if (viewModel.StartTime > TimeSpan.FromDays(1))
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(nameof(viewModel.StartTime), SR.MaximumValueIs24) { CustomState = viewModel });

                else if (viewModel.EndTime > TimeSpan.FromDays(1))
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(nameof(viewModel.EndTime), SR.MaximumValueIs24) { CustomState = viewModel });

                else if (viewModel.StartTime >= viewModel.EndTime)
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"{nameof(viewModel.StartTime)},{nameof(viewModel.EndTime)}", SR.EndValueMustBeGreaterThanStartValue) { CustomState = viewModel });


            });
           
            
        }
    }

}
