/*
 * String values used as user class names across the NOV UI, so adding and checking a class through
 * the element extensions always uses one spelling.
 */
namespace Renvenor.Entrapass.Web.NOV
{
    public static class CommonUserClasses
    {
        public const string Active = "Active";
        public const string Center = "Center";
        public const string Dark = "Dark";
        public const string Right = "Right";

        public const string Separator = "Separator";
        public const string SeparatorTop = "SeparatorTop";
        public const string Label = "Label";
        public const string Footer = "Footer";
        public const string Italic = "Italic";
        public const string Header = "Header";
        public const string Alternate = "Alternate";
        public const string Success = "Success";
        public const string Warning = "Warning";
        public const string Error = "Error";
        public const string Valid = "Valid";
        public const string Invalid = "Invalid";
        public const string Hint = "Hint";
        /// <summary>
        /// Comment, NormalFont and SmallFont hold strings that differ from their field names, and
        /// the string value is what is written into UserClass.
        /// </summary>
        public const string Comment = "HardwareSetupComment";
        public const string NormalFont = "Font12";
        public const string SmallFont = "Font10";
    }
}
