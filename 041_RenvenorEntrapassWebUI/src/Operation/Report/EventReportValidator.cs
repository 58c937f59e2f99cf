/*
 * Validates the report settings on a ReportViewModel: it requires an email recipient when output
 * is not local, and a start that comes strictly before the end.
 */
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
    public class EventReportValidator : AbstractValidator<ReportViewModel>
    {
        public EventReportValidator(ReportViewModel viewModel)
        {
            // LocalOutput is read once, here in the constructor, so the email rule follows its
            // value at construction time and not at validation time.
            if (!viewModel.LocalOutput)
            {
                RuleFor(x => x.EmailAddresses)
                    .NotEmpty()
                    .WithMessage(SR.MustEnterAMailAddress);
            }
            
            RuleFor(x => x).Custom(DateTimeValidation);
        }

        private void DateTimeValidation(ReportViewModel viewModel, FluentValidation.Validators.CustomContext context)
        {
            // A missing date becomes DateTime's default, so two missing dates compare as the same
            // day at 00:00 and fail below.
            var startDateTime = viewModel.StartDateTime ?? default;
            var endDateTime = viewModel.EndDateTime ?? default;
            var compareDate = startDateTime.Date.CompareTo(endDateTime.Date);

            if (compareDate >= 0)
            {
                if (compareDate == 0)
                {
                    // On the same day, hours are compared first and then minutes, with seconds
                    // ignored: 10:30 to 10:30 fails, while 10:30 to 10:31 passes.
                    if (startDateTime.Hour > endDateTime.Hour
                        || (startDateTime.Hour == endDateTime.Hour && startDateTime.Minute >= endDateTime.Minute))
                    {
                        context.AddFailure("StartDateTime,EndDateTime", SR.EndDateMustBeGreaterThanStartDate);
                    }
                }
                else
                {
                    context.AddFailure("StartDateTime,EndDateTime", SR.EndDateMustBeGreaterThanStartDate);
                }
            }
        }
    }
}
