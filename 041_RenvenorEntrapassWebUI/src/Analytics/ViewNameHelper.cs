/*
 * Builds analytics view names by joining enum names with "-" in a fixed order: top section, sub
 * section, then an optional component or extra text, then an optional operation. For example, top
 * Admin, sub Users and operation Edit give "Admin-Users-Edit". Each overload differs only in which
 * extra parts and enum types it accepts.
 */
using System.Collections.Generic;
namespace Renvenor.Entrapass.Web.UI.Analytics
{
    public static class ViewNameHelper
    {
        public static string CreateViewName(ViewTopSection top, ViewSubSection sub, ViewOperation? operation = null)
        {
            var list = new List<string>()
            {
                top.ToString(),
                sub.ToString()
            };
            // A null operation adds nothing, so the result has two parts, for example
            // "Admin-Users".
            if (operation != null)
            {
                list.Add(operation.ToString());
            }

            return string.Join("-", list);
        }

        /// <summary>
        /// The extra text is appended as given, and string.Join treats null as empty, so a null
        /// optional gives "Top-Sub-" with a trailing dash.
        /// </summary>
        public static string CreateViewName(ViewTopSection top, ViewSubSection sub, string optional)
        {
            var list = new List<string>()
            {
                top.ToString(),
                sub.ToString(),
                optional
            };

            return string.Join("-", list);
        }

        public static string CreateViewName(ViewTopSection top, ViewSubSection sub, HardwareSetupComponents component, ViewOperation? operation = null)
        {
            var list = new List<string>()
            {
                top.ToString(),
                sub.ToString(),
                component.ToString()
            };
            if (operation != null)
            {
                list.Add(operation.ToString());
            }

            return string.Join("-", list);
        }

        /// <summary>
        /// Same as the overload above, except that the operation is a DeviceOperation rather than a
        /// ViewOperation.
        /// </summary>
        public static string CreateViewName(ViewTopSection top, ViewSubSection sub, HardwareSetupComponents component, DeviceOperation? operation = null)
        {
            var list = new List<string>()
            {
                top.ToString(),
                sub.ToString(),
                component.ToString()
            };
            if (operation != null)
            {
                list.Add(operation.ToString());
            }

            return string.Join("-", list);
        }

        /// <summary>
        /// Used for cardholder screens, where the third part is a CardholderComponents name.
        /// </summary>
        public static string CreateViewName(ViewTopSection top, ViewSubSection sub, CardholderComponents component, ViewOperation? operation = null)
        {
            var list = new List<string>()
            {
                top.ToString(),
                sub.ToString(),
                component.ToString()
            };
            if (operation != null)
            {
                list.Add(operation.ToString());
            }

            return string.Join("-", list);
        }
    }
}
