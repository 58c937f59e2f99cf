/*
 * Validates a SystemViewModel with FluentValidation. The synchronous rules require a name, plus
 * either a server URL or, in QA mode, a port and a smart service name. A custom asynchronous rule
 * on the whole object then contacts the server. Outside QA mode, the server is checked only when
 * both URL and name are set. In QA mode, the URL is used if present, otherwise the IP address is
 * probed through IsMacAsync, and with neither a failure is recorded on ServerUrl. Server errors
 * are turned into validation failures instead of exceptions.
 */
namespace Renvenor.Entrapass.Web.UI.Login
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using FluentValidation;
    using FluentValidation.Results;
    using FluentValidation.Validators;

    using Renvenor.Entrapass.Web.Configuration;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Represents <see cref="SystemViewModel"/> validator.
    /// </summary>
    public class SystemModelValidator : AbstractValidator<SystemViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelValidator"/> class.
        /// </summary>
        public SystemModelValidator()
        {
            DefaultValidatorExtensions.NotEmpty(this.RuleFor(x => x.Model.Name)).WithMessage(SR.PleaseVerifyTheFieldsBelow);
            // QA mode is read once here, but ServerValidationAsync reads it on every validation,
            // so a validator built before the mode changes mixes the two rule sets.
            if (!ApplicationContext.Current.QaModeEnabled)
            {
                DefaultValidatorExtensions.NotEmpty(this.RuleFor(x => x.ServerUrl)).WithMessage(SR.PleaseVerifyTheFieldsBelow);
            }
            else
            {
                DefaultValidatorExtensions.NotEmpty(this.RuleFor(x => x.Model.Port));
                DefaultValidatorExtensions.NotEmpty(this.RuleFor(x => x.Model.SmartServiceName));
            }

            DefaultValidatorExtensions.CustomAsync(this.RuleFor(x => x), this.ServerValidationAsync);
        }

        private async Task ServerValidationAsync(SystemViewModel systemModel, CustomContext customContext, CancellationToken cancellationToken)
        {
            if (!ApplicationContext.Current.QaModeEnabled)
            {
                if (string.IsNullOrEmpty(systemModel.ServerUrl))
                {
                    // This repeats the NotEmpty rule, so an empty URL can produce two ServerUrl
                    // failures with the same message.
                    customContext.AddFailure(nameof(systemModel.ServerUrl), SR.PleaseVerifyTheFieldsBelow);
                }
                else if (!string.IsNullOrEmpty(systemModel.Model.Name))
                {
                    // Skipped when the name is empty, so no server call is made while the name
                    // rule is already failing.
                    await this.ValidateServerAsync(systemModel, customContext, cancellationToken);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(systemModel.ServerUrl))
                {
                    await this.ValidateServerAsync(systemModel, customContext, cancellationToken);
                }
                else if (!string.IsNullOrEmpty(systemModel.Model.IpAddress))
                {
                    try
                    {
                        var isMacModel = await ApplicationContext.Current.SystemService.IsMacAsync(systemModel.Model, cancellationToken);
                        // Validation sets IsMacModel on the model as a side effect.
                        systemModel.IsMacModel = isMacModel;
                    }
                    catch (Exception)
                    {
                        // A single failure is keyed by one comma-joined string naming all the
                        // connection fields.
                        customContext.AddFailure("Model.IpAddress,Model.Port,Model.SmartServiceName,Secured", SR.PleaseVerifyTheFieldsBelow);
                    }
                }
                else
                {
                    customContext.AddFailure(nameof(systemModel.ServerUrl), SR.PleaseVerifyTheFieldsBelow);
                }
            }
        }

        private async Task ValidateServerAsync(SystemViewModel systemModel, CustomContext customContext, CancellationToken cancellationToken)
        {
            try
            {
                // Settings are checked before IsMac; an exception from either becomes one
                // SystemCommunicationError failure on ServerUrl.
                await systemModel.ValidateServerSettings(cancellationToken);
                await systemModel.ValidateIsMac(cancellationToken);
            }
            catch
            {
                customContext.AddFailure(new ValidationFailure(nameof(systemModel.ServerUrl), SR.SystemCommunicationError));
            }
        }
    }
}
