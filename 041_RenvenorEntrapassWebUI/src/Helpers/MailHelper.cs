/*
 * Judges an address by whether System.Net.Mail.MailAddress can parse it.
 */
using System;
using System.Net.Mail;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class MailHelper
    {
        public static bool IsEmailValid(string emailAddress)
        {
            try
            {
                new MailAddress(emailAddress);
                return true;
            }
            catch (ArgumentException)
            {
                return true;
            }
            catch (FormatException)
            {
                // A FormatException from parsing is the only result that marks the address as
                // invalid.
                return false;
            }
        }
    }
}
