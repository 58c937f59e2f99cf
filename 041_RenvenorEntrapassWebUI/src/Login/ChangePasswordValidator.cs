/*
 * Checks a password-change form in one of two modes, chosen when the validator is built. The
 * default mode adds separate FluentValidation rules: the current password must not be empty, and
 * the new password must be non-empty and equal to its confirmation. The useNew mode adds a single
 * custom check instead. That check returns at most one failure, and the failure's property name
 * can list several fields separated by commas.
 */
using FluentValidation;
using FluentValidation.Results;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class ChangePasswordValidator : ValidatorBase<ChangePasswordViewModel>
    {
        public ChangePasswordValidator( bool useNew = false )
        {
            if ( useNew )
            {
                // ValidatePassword stands in for every field rule in this mode.
                Custom( ValidatePassword );
                // Returning here keeps the default field rules from being added as well, so each
                // field never gets two failures.
                return;
            }
            
            this.RuleFor( x => x.OldPassword ).NotEmpty();
            this.RuleFor( x => x.NewPassword ).Equal( x => x.NewPasswordConfirm ).NotEmpty();
            
            this.RuleFor( x => x.NewPasswordConfirm ).NotEmpty();
        }

        private ValidationFailure ValidatePassword (ChangePasswordViewModel viewModel)
        {
            // When all three fields are blank, one combined failure names every field. The later
            // checks would otherwise stop at the first blank field.
            if ( string.IsNullOrEmpty(viewModel.OldPassword) && string.IsNullOrEmpty(viewModel.NewPassword) && string.IsNullOrEmpty(viewModel.NewPasswordConfirm) )
            {
                return new ValidationFailure("OldPassword,NewPassword,NewPasswordConfirm", SR.PleaseVerifyTheFieldsBelow);
            }
            
            if ( string.IsNullOrEmpty(viewModel.OldPassword) )
            {
                return new ValidationFailure("OldPassword", SR.InvalidCurrentPassword);
            }
            
            // Both blank, or any mismatch, fails. For example, "abc" against "abd" fails, and
            // "abc" against a blank confirmation fails through the inequality.
            if ( ( string.IsNullOrEmpty(viewModel.NewPassword) && string.IsNullOrEmpty(viewModel.NewPasswordConfirm) ) || viewModel.NewPassword != viewModel.NewPasswordConfirm )
            {
                return new ValidationFailure("NewPassword,NewPasswordConfirm", SR.InvalidNewPassword);
            }
            
            // Null means the form passed.
            return null;
        }
    }
}
