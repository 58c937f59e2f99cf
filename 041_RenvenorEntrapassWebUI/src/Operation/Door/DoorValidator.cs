/*
 * Validates a DoorModel: the primary name must not be empty, and each timing field must fall
 * within a range that depends on the door's KtType, either 1 to 255 seconds or 1 to 65535 seconds.
 * Each range check is a lambda that returns a failure or null. The private Custom helper turns
 * each lambda into a rule on the whole model and adds any failure to the validation context. The
 * view model given to the constructor decides, through IsGlobalGateway, which extended unlock
 * range a KT100 door gets. A further rule checks the open times of SaltoDBDoor when that object is
 * present.
 */
using FluentValidation;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using SR = Renvenor.Entrapass.Web.UI.Resources.SR;
using System;

namespace Renvenor.Entrapass.Web.UI.Operation.Door
{
    /// <summary>
    /// Door validator.
    /// </summary>
    public class DoorValidator : AbstractValidator<DoorModel>
    {
        #region VARIABLES

        /// <summary>
        /// Only IsGlobalGateway is read from it, and only while validation runs.
        /// </summary>
        private DoorViewModel viewModel;
        /// <summary>
        /// These fields are read only by ValidateUnlockTime; the constructor's lambdas capture
        /// locals of the same values declared there.
        /// </summary>
        private TimeSpan second1TimeSpan = new TimeSpan(0, 0, 1);
        private TimeSpan second255TimeSpan = new TimeSpan(0, 0, 255);

#endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorValidator"/> class.
        /// </summary>
        public DoorValidator(DoorViewModel viewModel)
        {
            // This is set before any rule is built because the lambdas read
            // this.viewModel.IsGlobalGateway each time validation runs, so a later change to the
            // view model changes the outcome.
            this.viewModel = viewModel;

            var second1TimeSpan = new TimeSpan(0, 0, 1);
            var second255TimeSpan = new TimeSpan(0, 0, 255);
            // 65535 seconds is 18 hours 12 minutes 15 seconds.
            var second65535TimeSpan = new TimeSpan(0, 0, 65535);

            RuleFor(model => model.PrimaryName).NotEmpty().WithMessage(SR.FieldMandatory);

            // Both bounds are inclusive: for a KT200 door, an UnlockTime of 1 s or 255 s passes,
            // while 0 s or 256 s fails under the "UnlockTime" key.
            Custom(door =>
            {
                if ((door.KtType == KTTypes.KT100 ||
                    door.KtType == KTTypes.KT200 ||
                    door.KtType == KTTypes.KT300 ||
                    door.KtType == KTTypes.KTES) &&
                    (door.UnlockTime < second1TimeSpan || door.UnlockTime > second255TimeSpan))
                {
                    // The first argument is the property name the failure is reported against, so
                    // it must match the field it belongs to.
                    return new FluentValidation.Results.ValidationFailure("UnlockTime", SR.UnlockTimeOfTheKT100KT200KT300KTES);
                }

                return null;
            });

            // KT02 is held to the same 1 to 65535 second range as KT400 and KT1, although the
            // message resource's name mentions only KT1 and KT400.
            Custom(door =>
            {
                if ((door.KtType == KTTypes.KT400 ||
                    door.KtType == KTTypes.KT1 ||
                    door.KtType == KTTypes.KT02) &&
                    (door.UnlockTime < second1TimeSpan || door.UnlockTime > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("UnlockTime", SR.UnlockTimeOfTheKT1AndKT400);
                }

                return null;
            });

            Custom(door =>
            {
                // Because && binds tighter than ||, the gateway test narrows only the KT100 case,
                // which is checked here only when the gateway is not global. KT200 has no extended
                // unlock check in either rule.
                if ((door.KtType == KTTypes.KT100 && !this.viewModel.IsGlobalGateway ||
                    door.KtType == KTTypes.KT300 ||
                    door.KtType == KTTypes.KTES) &&
                    (door.ExtendedUnlockTime < second1TimeSpan || door.ExtendedUnlockTime > second255TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("ExtendedUnlockTime", SR.ExtendedUnlockTimeOfTheKT100KT300KTES);
                }

                return null;
            });

            Custom(door =>
            {
                // && binds tighter than ||, so IsGlobalGateway only widens the KT100 case. A KT100
                // door on a global gateway is excluded from the 1 to 255 second rule above, so
                // 1 to 65535 seconds passes for it.
                if ((door.KtType == KTTypes.KT400 ||
                    door.KtType == KTTypes.KT1 ||
                    door.KtType == KTTypes.KT02 ||
                    door.KtType == KTTypes.KT100 && this.viewModel.IsGlobalGateway) &&
                    (door.ExtendedUnlockTime < second1TimeSpan || door.ExtendedUnlockTime > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("ExtendedUnlockTime", SR.ExtendedTimeOfTheKT1AndKT400);
                }

                return null;
            });

            Custom(door =>
            {
                // The open time rules split the types the same way as the unlock time rules: the
                // four short-range types here and the three long-range types in the next rule.
                if ((door.KtType == KTTypes.KT100 ||
                    door.KtType == KTTypes.KT200 ||
                    door.KtType == KTTypes.KT300 ||
                    door.KtType == KTTypes.KTES) &&
                    (door.OpenTime < second1TimeSpan || door.OpenTime > second255TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("OpenTime", SR.TheOpenTimeTimeRangeValueCanBeFromKT100KT200KT300KTES);
                }

                return null;
            });

            Custom(door =>
            {
                if ((door.KtType == KTTypes.KT400 ||
                    door.KtType == KTTypes.KT1 ||
                    door.KtType == KTTypes.KT02) &&
                    (door.OpenTime < second1TimeSpan || door.OpenTime > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("OpenTime", SR.TheOpenTimeTimeRangeValueKT400KT1);
                }

                return null;
            });

            Custom(door =>
            {
                // Unlike OpenTime, the extended open time of a KT200 door is not checked by either
                // rule.
                if ((door.KtType == KTTypes.KT100 ||
                    door.KtType == KTTypes.KT300 ||
                    door.KtType == KTTypes.KTES) &&
                    (door.ExtendedOpenTime < second1TimeSpan || door.ExtendedOpenTime > second255TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("ExtendedOpenTime", SR.ExtendedOpenTimeTimerangeKT100KT300KTES);
                }

                return null;
            });

            Custom(door =>
            {
                if ((door.KtType == KTTypes.KT400 ||
                    door.KtType == KTTypes.KT1 ||
                    door.KtType == KTTypes.KT02) &&
                    (door.ExtendedOpenTime < second1TimeSpan || door.ExtendedOpenTime > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("ExtendedOpenTime", SR.ExtendedOpenTimeTimeRangeValueKT400KT1);
                }

                return null;
            });

            Custom(door =>
            {
                // Only KT400 and KT1 doors get swipe delay checks; a KT02 door passes whatever its
                // delay.
                if ((door.KtType == KTTypes.KT400 ||
                    door.KtType == KTTypes.KT1) &&
                    (door.DoubleSwipeActionTempoDelay < second1TimeSpan || door.DoubleSwipeActionTempoDelay > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("DoubleSwipeActionTempoDelay", SR.InvalidDoubleSwipeActionTempoDelayTime);
                }

                return null;
            });

            Custom(door =>
            {
                if ((door.KtType == KTTypes.KT400 ||
                    door.KtType == KTTypes.KT1) &&
                    (door.TripleSwipeActionTempoDelay < second1TimeSpan || door.TripleSwipeActionTempoDelay > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("TripleSwipeActionTempoDelay", SR.InvalidTripleSwipeActionTempoDelayTime);
                }

                return null;
            });

            Custom(door =>
            {
                // A zero delay fails here, so these doors need at least one second of pre-alarm
                // delay.
                if ((door.KtType == KTTypes.KT1 ||
                    door.KtType == KTTypes.KT400) &&
                    (door.AlarmOnDotlDelay < second1TimeSpan || door.AlarmOnDotlDelay > second65535TimeSpan))
                {
                    return new FluentValidation.Results.ValidationFailure("AlarmOnDotlDelay", SR.ThePreAlarmDelayValue);
                }

                return null;
            });

            // This rule runs in addition to the Custom rules above, and failures from all of them
            // are collected, so one door can report several errors.
            RuleFor(model => model).Custom(ValidateUnlockTime);
        }

        private void ValidateUnlockTime(DoorModel model, FluentValidation.Validators.CustomContext context)
        {
            // A door without a SaltoDBDoor skips both open time checks.
            if (model.SaltoDBDoor == null)
            {
                return;
            }

            // The 1 to 255 second range applies here whatever the KtType.
            if (model.SaltoDBDoor.OpenTime < this.second1TimeSpan || model.SaltoDBDoor.OpenTime > this.second255TimeSpan)
            {
                context.AddFailure(new FluentValidation.Results.ValidationFailure("OpenTime", SR.TheOpenTimeTimeRangeValueCanBeFromKT100KT200KT300KTES));
            }

            // This check is independent of the one above, so both failures can be added for the
            // same door.
            if (model.SaltoDBDoor.OpenTimeADA < this.second1TimeSpan || model.SaltoDBDoor.OpenTimeADA > this.second255TimeSpan)
            {
                context.AddFailure(new FluentValidation.Results.ValidationFailure("OpenTimeADA", SR.TheOpenTimeTimeRangeValueCanBeFromKT100KT200KT300KTES));
            }
        }
        #endregion

        /// <summary>
        /// A rule over the whole door that gives its failure, or null when the door passes.
        /// </summary>
        private void Custom(Func<DoorModel, FluentValidation.Results.ValidationFailure> rule)
        {
            // Each call registers a separate rule on the whole model, so every lambda runs on its
            // own during validation; a null result adds nothing and counts as a pass.
            RuleFor(model => model).Custom((door, context) =>
            {
                var failure = rule(door);
                if (failure != null)
                {
                    context.AddFailure(failure);
                }
            });
        }
    }
}
