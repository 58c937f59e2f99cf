/*
 * Signals a login failure, carrying only a message for the caller.
 */
using System;

namespace Renvenor.Entrapass.ViewModels.Exceptions
{
    public class LoginException : Exception
    {
        public LoginException(string message) : base(message)
        {

        }
    }

}
