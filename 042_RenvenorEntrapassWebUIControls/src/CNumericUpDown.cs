/*
 * Numeric up-down whose spin buttons show 10 by 10 chevron images in place of their symbol boxes,
 * and whose text box accepts no more characters than the Maximum has when written as text.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CNumericUpDown : NNumericUpDown
    {
        public CNumericUpDown()
        {
            {
                this.IncreaseButton.Content =
                    new NImageBox(Resources.CResources.Image_Various_chevron_up_normal_png)
                        { PreferredSize = new Nevron.Nov.Graphics.NSize(10, 10) };
                // Collapsing the symbol box keeps the default glyph from showing alongside the
                // image; the decrease button gets the same treatment.
                this.IncreaseButton.SymbolBox.Visibility = ENVisibility.Collapsed;
            }

            {
                this.DecreaseButton.Content = 
                    new NImageBox(Resources.CResources.Image_Various_chevron_down_normal_png)
                        { PreferredSize = new Nevron.Nov.Graphics.NSize(10, 10) };
                this.DecreaseButton.SymbolBox.Visibility = ENVisibility.Collapsed;
            }
        }
    
        protected override void OnMaximumChanged(NValueChangeData data)
        {
            base.OnMaximumChanged(data);
            // e.g. Maximum 255 gives "255", so MaxLength becomes 3; this is recomputed on every
            // change of Maximum.
            this.TextBox.MaxLength = this.Maximum.ToStringInvariant().Length;
        }

        protected override void OnPostPaint(NPaintVisitor visitor)
        {
            // Adds nothing to the base painting.
            base.OnPostPaint(visitor);
        }

        public static readonly NSchema CNumericUpDownSchema
            = NSchema.Create(typeof(CNumericUpDown), NNumericUpDown.NNumericUpDownSchema);
    }
}
