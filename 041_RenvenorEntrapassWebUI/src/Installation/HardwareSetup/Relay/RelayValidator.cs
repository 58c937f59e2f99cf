/*
 * Validates a relay view model. The relay's primary name must not be empty, and its activation
 * period must fall in a range that depends on the relay type. Strike and interlock relays accept 1
 * to 32767 seconds, and every other type accepts 1 to 65535; a failure is reported under the
 * TemporaryActivationTimer key.
 */
using System;
using FluentValidation;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay
{
	public class RelayValidator : ValidatorBase<RelayViewModel>
	{
		public RelayValidator(RelayViewModel relayViewModel)
		{
			var second1TimeSpan = new TimeSpan(0, 0, 1);
			var second32767TimeSpan = new TimeSpan(0, 0, 32767);
			var second65535TimeSpan = new TimeSpan(0, 0, 65535);

			RuleFor(x => x.RelayModel.PrimaryName).NotEmpty().WithMessage(SR.NameRequired);
			Custom(rvm =>
			{
				if (rvm.RelayModel.KtType == KTTypes.STRIKE_1 ||
				    rvm.RelayModel.KtType == KTTypes.STRIKE_2 ||
				    rvm.RelayModel.KtType == KTTypes.INTERLOCK)
				{
					// TotalSeconds turns the spans into 1, 32767 and 65535, so ActivationPeriod is
					// compared as a number of seconds; for example, 40000 fails for STRIKE_1 but
					// passes for any type outside these three.
					if (rvm.RelayModel.ActivationPeriod < second1TimeSpan.TotalSeconds ||
					    rvm.RelayModel.ActivationPeriod > second32767TimeSpan.TotalSeconds)
						return new FluentValidation.Results.ValidationFailure("TemporaryActivationTimer",
							SR.TemporaryActivationTimerMinMaxValue32767);
				}
				else
				{
					if (rvm.RelayModel.ActivationPeriod < second1TimeSpan.TotalSeconds ||
					    rvm.RelayModel.ActivationPeriod > second65535TimeSpan.TotalSeconds)
						return new FluentValidation.Results.ValidationFailure("TemporaryActivationTimer",
							SR.TemporaryActivationTimerMinMaxValue);
				}

				// Null tells FluentValidation that this custom rule found no error.
				return null;
			});
		}
	}
}
