using Renvenor.Entrapass.Framework.Enums;

namespace Renvenor.Entrapass.Framework
{
    /// <summary>
    /// What a child window hands back when it closes: its result and an optional value. The
    /// parameterless form is a Cancel without value.
    /// </summary>
    public class WindowResultArgs
    {
        public WindowResultArgs()
        {
        }

        public WindowResultArgs(object value, WindowResult windowResult)
        {
            Value = value;
            WindowResult = windowResult;
        }

        public object Value { get; private set; }

        public WindowResult WindowResult { get; private set; }
    }
}
