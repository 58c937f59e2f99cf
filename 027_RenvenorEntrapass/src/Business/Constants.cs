/*
 * Shared format strings: a date-time pattern and a three-part version layout, e.g. 3, 5, 7 gives
 * "3.05.07".
 */
namespace Renvenor.Entrapass.Business
{
    public static class Constants
    {
        public const string DatePattern = "yyyy-MM-dd  HH:mm:ss";

        public const string RenvenorAssemblyFormat = "{0:0}.{1:00}.{2:00}";
    }
}
