namespace Renvenor.Entrapass.SmartService.Client.Infrastructure
{
    public interface IStandardFault
    {
        /// <summary>
        /// Fault text as returned by the service, kept apart from the localized descriptions below.
        /// </summary>
        string Message { get; set; }

        string Type { get; set; }

        /// <summary>
        /// Description in user language
        /// </summary>
        string FirstLanguageErrorDescription { get; set; }

        /// <summary>
        /// Description in native language
        /// </summary>
        string SecondLanguageErrorDescription { get; set; }

        /// <summary>
        /// Text intended for display, separate from the raw message.
        /// </summary>
        string VisibleMessage { get; set; }
    }
}
