/*
 * Joins theme names into one space-separated string. An instance puts the default themes given at
 * construction in front of the themes passed to each Create call, and the static CreateString
 * joins only the themes it is given.
 */
using System.Text;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public class ThemeHelper
    {
        StringBuilder operationSb;
        StringBuilder defaultSb;
        /// <summary>
        /// The defaults are joined once here and reused by every Create call.
        /// </summary>
        public ThemeHelper(params string[] defaultThemes)
        {
            defaultSb = new StringBuilder();
            operationSb = new StringBuilder();
            FillBuilder(defaultSb, defaultThemes);
        }


        public string Create(params string[] themes)
        {
            // With no themes, Create returns an empty string and leaves out the defaults too.
            if (themes.Length == 0)
            {
                return string.Empty;
            }

            // For example, new ThemeHelper("a", "b").Create("c") builds "a b", then adds " c".
            operationSb.Append(defaultSb.ToString());

            FillBuilder(operationSb, themes);

            string result = operationSb.ToString();
            // The shared builder is cleared so the next call starts empty.
            operationSb.Clear();
            return result;
        }

        private static void FillBuilder(StringBuilder sb, params string[] themes)
        {
            if (themes.Length == 0)
            {
                return;
            }
            // A separating space is added only when the builder already holds text, so there is
            // never a leading space.
            if (sb.Length > 0) 
            {
                sb.Append(' ');
            }

            for(int i = 0; i < themes.Length; i++)
            {
                sb.Append(themes[i]);
                // Spaces go only between names, so there is no trailing space.
                if(i != themes.Length - 1)
                {
                    sb.Append(' ');
                }
            }
        }

        /// <summary>
        /// This static version uses no defaults and returns an empty string when no themes are
        /// given.
        /// </summary>
        public static string CreateString(params string[] themes)
        {
            if (themes.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            FillBuilder(sb, themes);

            return sb.ToString();
        }
    }
}
