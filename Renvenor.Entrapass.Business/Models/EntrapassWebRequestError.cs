using System;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A failed web request as the error dialog details it: the friendly text, the technical error,
    /// the request, who made it and the versions involved.
    /// </summary>
    public class EntrapassWebRequestError
    {
        public string FriendlyError { get; set; }
        public string TechnicalError { get; set; }
        public string ProcCallerName { get; set; }
        public string RequestUrl { get; set; }
        public string RequestContent { get; set; }
        public string AccountName { get; set; }
        public string OperatorName { get; set; }
        public DateTimeOffset ErrorDate { get; set; }
        public string EntrapassWebVersion { get; set; }
        public string EntrapassServerVersion { get; set; }
        public string SmartServiceVersion { get; set; }
        public string SmartLinkVersion { get; set; }
        public string SilverlightVersion { get; set; }
    }
}
