/*
 * A thin subtype of CSectionButton that only passes content to the base constructor and registers
 * its own schema, derived from CSectionButton's.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;

    public class CFSSecondaryToggleButton : CSectionButton
    {
        public CFSSecondaryToggleButton()
        {
        }

        public CFSSecondaryToggleButton(object content):base(content)
        {
        }

        public static readonly NSchema CFSSecondaryToggleButtonSchema = NSchema.Create(typeof(CFSSecondaryToggleButton), CSectionButton.CSectionButtonSchema);
    }
}
