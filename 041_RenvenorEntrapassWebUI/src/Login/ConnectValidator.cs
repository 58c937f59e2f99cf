/*
 * Checks a SystemViewModel before login and then tries to connect, turning any connection
 * exception into validation failures. In normal mode a synchronous field check runs first. The
 * async connect step then skips the server call when a field is missing, because the field check
 * has already reported it. In SSO mode the field check is never registered, the connection is
 * always attempted, and any failure makes the SSO login control visible. Failures that carry only
 * a property name mark a field. Failures that carry only a message supply the text shown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    internal class ConnectValidator : AbstractValidator<SystemViewModel>
    {
        public ConnectValidator(SystemViewModel view, bool isSSO = false)
        {
            if (!isSSO)
            {
                this.RuleFor( x => x )
                    .Custom( this.FieldValidation );
            }
            
            // IsSSO is assigned after the rules are registered. This works because the rules read
            // it only when validation runs.
            IsSSO = isSSO;
            
            this.RuleFor( x => x )
                .CustomAsync( this.ConnectValidation );
        }

        private bool IsSSO { get; set; }

        /// <summary>
        /// Each missing field adds two failures: a general message with no property, and a
        /// property-only marker. If both fields are missing, the general message is added twice.
        /// </summary>
        private void FieldValidation(SystemViewModel viewModel, FluentValidation.Validators.CustomContext context)
        {
            if ( string.IsNullOrWhiteSpace( viewModel.Username ) )
            {
                context.AddFailure( new FluentValidation.Results.ValidationFailure(null, SR.PleaseVerifyTheFieldsBelow) );
                
                context.AddFailure( new FluentValidation.Results.ValidationFailure( nameof(SystemViewModel.Username), null) );
            }
            
            // The password uses IsNullOrEmpty, so a whitespace-only password passes here, while a
            // whitespace-only username fails.
            if ( string.IsNullOrEmpty( viewModel.Password ) )
            {
                context.AddFailure( new FluentValidation.Results.ValidationFailure(null, SR.PleaseVerifyTheFieldsBelow) );
                context.AddFailure( new FluentValidation.Results.ValidationFailure( nameof(SystemViewModel.Password), null) );
            }
        }
        
        private async Task ConnectValidation(SystemViewModel viewModel, FluentValidation.Validators.CustomContext context, CancellationToken cancellationToken)
        {
            if ( !this.IsSSO )
            {
                // Repeats the field test so no connection is attempted with incomplete
                // credentials.
                if ( string.IsNullOrWhiteSpace( viewModel.Username ) || string.IsNullOrEmpty( viewModel.Password ) )
                {
                    return;
                }
            }

            try
            {
                // Connects with CancellationToken.None rather than the token handed to this rule.
                await viewModel.Connect( CancellationToken.None, IsSSO);
            }
            catch ( Exception exception )
            {
                // In SSO mode every exception gives the same result: the SSO login is shown and a
                // failure with an empty message is added, so validation fails without any text.
                if (this.IsSSO)
                {
                    viewModel.SSOLoginActive = Nevron.Nov.UI.ENVisibility.Visible;
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, string.Empty));
                    return;
                }
                
                
                // Exception types are tested in order and the first match wins. The
                // SmartServiceExceptionBase check comes after the specific types.
                if ( exception is OperatorDisabledException )
                {
                    context.AddFailure( new FluentValidation.Results.ValidationFailure(null, SR.OperatorDisabled) );
                    return;
                }

                if ( exception is OperatorExpiredException )
                {
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, SR.OperatorExpired) );
                    return;
                }

                if ( exception is MaxWebLicensesException )
                {
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, SR.MaxWebLicensesException) );
                    return;
                }

                if (exception is SSOLoginFailedException)
                {
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, string.Empty));
                    return;
                }
                
                if ( exception is SmartServiceExceptionBase )
                {
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(null, SR.SystemLoginInvalidCredentials) );
                    // One failure names both fields, comma-separated, so both are marked as
                    // invalid credentials.
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(nameof(SystemViewModel.Username) + "," + nameof(SystemViewModel.Password), null) );
                    return;
                }

                // Any other exception is reported as a communication error.
                context.AddFailure(new FluentValidation.Results.ValidationFailure(null, SR.SystemCommunicationError) );
            }
        }
    }
}
