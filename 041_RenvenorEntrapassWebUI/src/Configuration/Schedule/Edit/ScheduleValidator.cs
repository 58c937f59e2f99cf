/*
 * Validates the whole edit view model: the schedule name is mandatory, each interval goes through
 * ScheduleIntervalValidator, and a custom rule adds one object-level failure when the interval
 * list is null or empty.
 */
using FluentValidation;
using FluentValidation.Validators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.Edit
{
    public class ScheduleValidator : AbstractValidator<ScheduleEditViewModel>
    {
        public ScheduleValidator()
        {
            RuleFor(model => model.Schedule.PrimaryName)
                .NotEmpty()
                .WithMessage(SR.MandatoryField);

            RuleForEach(model => model.Schedule.Intervals).SetValidator(new ScheduleIntervalValidator());

            RuleFor(x => x).Custom((ScheduleEditViewModel viewModel, CustomContext context) =>
            {
                if (viewModel.Schedule.Intervals == null || viewModel.Schedule.Intervals.Count == 0)
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, SR.ErrorAtLeastOneInterval));
            });

        }
    }
}
