/*
 * Defines the FluentValidation rules for the KTES edit form, all applied to the nested KtesModel.
 * The primary name must be filled in, both ring numbers must lie in 2..16, and three talk-time
 * durations must lie between 10 seconds and 59 minutes 59 seconds.
 */
using System;
using Renvenor.Entrapass.Web.UI.Resources;
using FluentValidation;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views
{
    public class KtesControllerValidator : AbstractValidator<KtesControllerViewModel>
    {
        private static readonly TimeSpan Second10TimeSpan = new TimeSpan(0, 0, 10);
        private static readonly TimeSpan Second5959TimeSpan = new TimeSpan(0, 59, 59);

        public KtesControllerValidator()
        {
            RuleFor(x => x.KtesModel.PrimaryName)
                .NotEmpty()
                .WithMessage(SR.MandatoryField);

            // WithMessage applies to the InclusiveBetween check just before it, with 2 and 16
            // filled into the resource format; a value such as 1 or 17 fails with this message.
            RuleFor(x => x.KtesModel.RingNumber)
                .NotEmpty()
                .InclusiveBetween(2, 16)
                .WithMessage(string.Format(SR.RingNumberError, 2, 16));
            RuleFor(x => x.KtesModel.ExtendedRingNumber)
                .NotEmpty()
                .InclusiveBetween(2, 16)
                .WithMessage(string.Format(SR.ExtendedRingNumberError, 2, 16));

            // One custom rule over the whole model reports each talk-time failure under its own
            // property name with its own message. For example, 00:00:05 is below the floor and
            // 01:00:00 is above 00:59:59, while 00:00:10 and 00:59:59 both pass because both ends
            // are inclusive.
            RuleFor(x => x.KtesModel)
                .Custom((ktesModel, context) =>
                {
                    if (ktesModel.TalkTime < Second10TimeSpan || ktesModel.TalkTime > Second5959TimeSpan)
                    {
                        context.AddFailure(nameof(ktesModel.TalkTime), SR.TheNormalTalkTimeValueShouldBeBetween0010And5959);
                    }

                    if (ktesModel.TalkExtendedTime < Second10TimeSpan || ktesModel.TalkExtendedTime > Second5959TimeSpan)
                    {
                        context.AddFailure(nameof(ktesModel.TalkExtendedTime), SR.TheExtendedTalkTimeValueShouldBeBetween0010And5959);
                    }

                    if (ktesModel.TalkRemainWarningTime < Second10TimeSpan || ktesModel.TalkRemainWarningTime > Second5959TimeSpan)
                    {
                        context.AddFailure(nameof(ktesModel.TalkRemainWarningTime), SR.TheTalkTimeRemainingWarningValueShouldBeBetween0010And5959);
                    }
                });
        }
    }
}
