/*
 * Holds the three password-change fields and a flag that says whether the current and new
 * passwords differ. The flag is recomputed whenever either of those two passwords is set, and the
 * view binds the OK button to it. ChangePasswordAsync sends the current and new values to the
 * system service. Every stored password has trailing whitespace removed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class ChangePasswordViewModel : ViewModelBase
    {
        public string OldPassword
        {
            get => this.GetProperty<string>( nameof(this.OldPassword) );
            set
            {
                
                // TrimEnd drops trailing whitespace only, so "pass  " is stored as "pass", and
                // null stays null.
                this.SetProperty(value?.TrimEnd(), nameof(this.OldPassword) );
                // Compares the stored, trimmed values, so "a " against "a" counts as unchanged.
                this.IsOldPasswordDifferent = this.OldPassword != this.NewPassword;
            }
        }

        public string NewPassword
        {
            get => this.GetProperty<string>( nameof(this.NewPassword) );
            set
            {
                this.SetProperty(value?.TrimEnd(), nameof(this.NewPassword));
                this.IsOldPasswordDifferent = this.OldPassword != this.NewPassword;
            }
        }
        
        public string NewPasswordConfirm
        {
            get => this.GetProperty<string>( nameof(this.NewPasswordConfirm) );
            // The confirmation does not affect IsOldPasswordDifferent.
            set => this.SetProperty(value?.TrimEnd(), nameof(this.NewPasswordConfirm) );
        }
        
        public bool IsOldPasswordDifferent
        {
            get => this.GetProperty<bool>( nameof(this.IsOldPasswordDifferent) );
            set => this.SetProperty(value, nameof(this.IsOldPasswordDifferent));
        }

        public Task ChangePasswordAsync( CancellationToken cancellationToken )
        {
            // The trimmed values are sent, not the raw text the user typed.
            return this.ApplicationContext.SystemService.ChangePasswordAsync( this.OldPassword, this.NewPassword ,cancellationToken );
        }
    }
}
