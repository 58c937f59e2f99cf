/*
 * Defines an exception type with a parameterless form and a message-plus-inner-exception form,
 * both forwarding to Exception's constructors.
 */
namespace Renvenor.Entrapass.SmartService.Client
{
    using System;

    public class CommunicationLostException : Exception
    {
        public CommunicationLostException()
            : base()
        {
        }

        public CommunicationLostException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
