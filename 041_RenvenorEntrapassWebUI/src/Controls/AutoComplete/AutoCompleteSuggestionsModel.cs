using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Controls.AutoComplete
{
    /// <summary>
    /// One suggestion of the auto-complete box: its text and an optional image shown before it.
    /// </summary>
    public class AutoCompleteSuggestionsModel
    {
        public string Name { get; set; }

        public NImage Image { get; set; }
    }
}
