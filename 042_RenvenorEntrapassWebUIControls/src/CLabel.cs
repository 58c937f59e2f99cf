/*
 * A label that, on mouse enter, shows a tooltip with its full text when its desired width has
 * reached MaxWidth, and removes the tooltip otherwise.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    public class CLabel : NLabel
    {
        public CLabel()
        {
            MouseEnter += CLabel_MouseEnter;
        }

        public CLabel(string text):base(text)
        {
            MouseEnter += CLabel_MouseEnter;
        }

        private void CLabel_MouseEnter(NMouseOverChangeEventArgs arg)
        {
            // Acts on the event's target node; targets that are not labels are left alone and the
            // event keeps propagating.
            NLabel label = arg.TargetNode as NLabel;
            if (label != null)
            {
                if (label.DesiredWidth == label.MaxWidth)
                {
                    // A new tooltip object is created on each qualifying mouse enter, replacing
                    // any earlier one.
                    label.Tooltip = new CTooltip(label.Text)
                    {
                        ContentType = ENTooltipContentType.Text,
                        ShowDuration = -1,
                        NextShowDelay = 0,
                        Position = ENTooltipPosition.Under,
                        ShowOnDisabled = true,
                    };
                }
                else
                {
                    label.Tooltip = null;
                }
                // Stops the event here so that enclosing nodes do not also handle this mouse
                // enter.
                arg.StopPropagation();
            }
        }

        public static readonly NSchema CLabelSchema = NSchema.Create(typeof(CLabel), NLabel.NLabelSchema);
    }
}
