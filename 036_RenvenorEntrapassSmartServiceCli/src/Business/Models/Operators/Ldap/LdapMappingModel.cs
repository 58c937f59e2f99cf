/*
 * Holds thirteen on/off switches, one per operator field, from name and login through password
 * rules and expiration to picture and email. Every switch uses the same property pattern, so a new
 * one follows it as is.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators.Ldap
{
    public class LdapMappingModel : ModelBase
    {
        public bool IsOperatorNameEnabled
        {
            // Each getter hands GetProperty a lambda returning true and passes no key. Each setter
            // passes only the value, so both the keying and the use of that lambda are left to
            // ModelBase.
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsOperatorLoginNameEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }
        public bool IsOperatorPasswordEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsOperatorDisabledEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsChangePswNextLogonEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsDisableOnBadPswEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        /// <summary>
        /// The bad-password and reset-password settings each come as a pair: one switch for the
        /// setting and one for its count.
        /// </summary>
        public bool IsDisableOnBadPswCountEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsDayBeforeResetPswEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsDayBeforeResetPswCountEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsUseExpirationDateEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }


        public bool IsExpirationDateEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }

        public bool IsOperatorPictureEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }
        public bool IsEmailEnabled
        {
            get => GetProperty(() => true);
            set => SetProperty(value);
        }
    }
}
