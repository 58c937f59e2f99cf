namespace Renvenor.Entrapass.Business.Resources
{
    /// <summary>
    /// The texts the windows show when what the operator gave cannot be used.
    /// </summary>
    public static class ValidationErrorMessages
    {
        public static string UnableToOpenFile
        {
            get { return "Unable to open the file."; }
        }
    }
}
