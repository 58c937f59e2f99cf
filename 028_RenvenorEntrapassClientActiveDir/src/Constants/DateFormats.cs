namespace Renvenor.Entrapass.Client.ActiveDirectory.Constants
{
    internal static class DateFormats
    {
        /// <summary>
        /// Same layout as the literal used in RenvenorUserPrincipalSearchFilter.DateModified; the
        /// two must stay in step.
        /// </summary>
        public const string WhenChangedDateFormat = "yyyyMMddHHmmss.0Z";
    }
}
