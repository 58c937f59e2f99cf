using System;

namespace Renvenor.Entrapass.Web.UI.Controls.AutoComplete
{
    /// <summary>
    /// Gets and sets the text of the auto complete control.
    /// </summary>
    public class AutoCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the AutoCompleteEventArgs class
        /// </summary>
        public AutoCompleteEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AutoCompleteEventArgs class
        /// </summary>
        /// <param name="autoSearchBoxText">Gets and sets autosearchBotText</param>
        public AutoCompleteEventArgs(string autoSearchBoxText)
        {
            // The text is stored as given; callers pass the empty string to mean a reset of the
            // filter.
            AutoSearchBoxText = autoSearchBoxText;
        }

        /// <summary>
        /// Gets and sets the Text
        /// </summary>
        public string AutoSearchBoxText { get; set; }
    }
}
