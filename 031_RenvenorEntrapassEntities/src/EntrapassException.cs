/*
 * Carries an error message plus optional request and error details in settable properties, filled
 * in by whoever throws it.
 */
using System;

namespace Renvenor.Entrapass.Entities
{
    public class EntrapassException : Exception
    {
        public EntrapassException(string errorMessage)
            : base(errorMessage)
        {

        }

        public string Type { get; set; }

        public string ErrorDescription { get; set; }

        public string RequestUrl { get; set; }

        public string RequestContent { get; set; }

        public string ProcCallerName { get; set; }
    }
}
