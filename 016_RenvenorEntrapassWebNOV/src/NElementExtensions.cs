using Nevron.Nov.Dom;
using System;
using System.Text.RegularExpressions;

namespace Renvenor.Entrapass.Web.NOV
{
    /// <summary>
    /// Helpers that treat UserClass as a space-separated list of class names, matched on regex word
    /// boundaries.
    /// </summary>
    public static class NElementExtensions
    {
        /// <summary>
        /// Will add a class to the UserClass property if it doesnt already exits
        /// </summary>
        /// <param name="element"></param>
        /// <param name="userClass"></param>
        /// <param name="alwaysAdd"></param>
        public static T AddUserClass<T>(this T element, string userClass, bool alwaysAdd = false) where T : NElement
        {
            // Word boundaries stop "Dark" from matching inside "DarkBlue", but a hyphen also
            // counts as a boundary, so "Font" matches in "Font-12". When UserClass is null the
            // result starts with a space, e.g. " Active".
            if (alwaysAdd || !Regex.IsMatch(element.UserClass ?? string.Empty, @"\b" + Regex.Escape(userClass) + @"\b"))
            {
                element.UserClass = element.UserClass + " " + userClass;
            }
            return element;
        }


        /// <summary>
        /// Adds the shared Dark class.
        /// </summary>
        public static T DarkUserClass<T>(this T element) where T : NElement
        {
            return element.AddUserClass(CommonUserClasses.Dark);
        }

        /// <summary>
        /// Will remove the userClass
        /// </summary>
        /// <param name="element"></param>
        /// <param name="userClass"></param>
        public static void RemoveUserClass(this NElement element, string userClass)
        {
            // The optional leading space removes the separator along with the class, so "A B C"
            // minus "B" becomes "A C". Every occurrence is removed, not only the first.
            element.UserClass = Regex.Replace(element.UserClass ?? string.Empty, @"\ ?\b" + Regex.Escape(userClass) + @"\b", string.Empty);
            // Trimming drops the space left over when the removed class was the first one.
            element.UserClass = element.UserClass.Trim();
        }


        /// <summary>
        /// Will check if the element has the class
        /// </summary>
        /// <param name="element"></param>
        /// <param name="userClass"></param>
        /// <returns></returns>
        public static bool HasUserClass(this NElement element, string userClass)
        {
            if (Regex.IsMatch(element.UserClass ?? string.Empty, @"\b" + Regex.Escape(userClass) + @"\b"))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Will add the class if not there other wise it will remove it
        /// </summary>
        /// <param name="element"></param>
        /// <param name="userClass"></param>
        public static void ToggleUserClass(this NElement element, string userClass)
        {
            if (Regex.IsMatch(element.UserClass ?? string.Empty, @"\b" + Regex.Escape(userClass) + @"\b"))
            {
                element.RemoveUserClass(userClass);
            }
            else
            {
                // alwaysAdd skips a second regex check, since the test above has already shown the
                // class is absent.
                element.AddUserClass(userClass, true);
            }
        }
    }
}
