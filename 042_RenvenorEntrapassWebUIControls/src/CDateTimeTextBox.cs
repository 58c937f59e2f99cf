/*
 * A date-time text part whose key-down, character-input and mouse-down overrides have empty
 * bodies, so base handling of keys, typed characters and mouse presses never runs. It registers
 * its own schema derived from the base one, and CDateTimeBox uses it as its text box.
 */
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CDateTimeTextBox : NDateTimeTextBox
    {
        static CDateTimeTextBox()
        {
            CDateTimeTextBoxSchema = NSchema.Create(typeof(CDateTimeTextBox), NDateTimeTextBox.NDateTimeTextBoxSchema);
        }

        #region Constructors

        public CDateTimeTextBox()
        {
        }
        #endregion


        protected override void OnKeyDown(NKeyEventArgs args)
        {
        }

        protected override void OnInputChar(NInputCharEventArgs args)
        {
        }

        protected override void OnMouseDown(NMouseButtonEventArgs args)
        {
        }

        #region Cloning / Serialization
        public static readonly NSchema CDateTimeTextBoxSchema;
        #endregion
    }
}
