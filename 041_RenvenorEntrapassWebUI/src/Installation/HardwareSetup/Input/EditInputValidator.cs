/*
 * Defines the validation rules checked before an edited input is saved. The primary name is
 * required, and the shunt, alarm and restore times must be set. Alarm and restore times must lie
 * between 100 ms and 655350 ms. The shunt time has an upper bound that depends on the controller
 * type of the underlying input model.
 */
using System;
using System.Linq.Expressions;
using FluentValidation;
using FluentValidation.Results;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
    public class EditInputValidator : ValidatorBase<InputViewModel>
    {
        public EditInputValidator()
        {
            RuleFor(x => x.PrimaryName)
                .NotEmpty()
                .WithMessage(SR.NameRequired);

            // The message is built once, when the validator is constructed, by putting the two
            // resource strings in place of the {0} and {1} placeholders.
            RuleFor(x => x.TempShuntTime)
                .NotNull()
                .WithMessage(SR.TempShuntTimerError
                    .Replace("{0}", SR.BaseDelay)
                    .Replace("{1}", SR.MaxShuntDelay)
                );

            RuleFor(x => x.AlarmResponseTime)
                .NotNull()
                .WithMessage(SR.AlarmResponseTimeValueError);
            
            RuleFor(x => x.AlarmResponseTime)
                .InclusiveBetween(TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(655350))
                .WithMessage(SR.AlarmResponseTimeValueError);
            
            RuleFor(x => x.RestoreResponseTime)
                .NotNull()
                .WithMessage(SR.RestoreResponseTimeValueError);

            RuleFor(x => x.RestoreResponseTime)
                .InclusiveBetween(TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(655350))
                .WithMessage(SR.RestoreResponseTimeValueError);

            // Returning null means the check passed. A null TempShuntTime does not compare as
            // greater than either bound, so it passes here and only the NotNull rule above reports
            // it.
            Custom(vm =>
                {
                    // Hermes, Hestia and Maxit allow up to 65535 seconds, and every other type
                    // stops at 32767. For example, 40000 seconds fails only for the other types.
                    if (vm.InputModel.KtType == KTTypes.Hermes
                        || vm.InputModel.KtType == KTTypes.Hestia
                        || vm.InputModel.KtType == KTTypes.Maxit)
                    {
                        return vm.TempShuntTime > TimeSpan.FromSeconds(65535) ? new ValidationFailure(nameof(vm.TempShuntTime), SR.InvalidShuntTimer18) : null;
                    }
                    else
                    {
                        return vm.TempShuntTime > TimeSpan.FromSeconds(32767) ? new ValidationFailure(nameof(vm.TempShuntTime), SR.InvalidShuntTimer9) : null;
                    }
                }
            );
        }
    }
}
