using System;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Argument checks of the extension methods.
    /// </summary>
    public static class Guard
    {
        public static void ArgumentNullException(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
