/*
 * Renders image cells as a 45-pixel black circle filled with the image. For images backed by
 * non-empty bytes, it adds a 105-pixel circular tooltip to the right that shows the same picture
 * enlarged. Non-image values and exceptions leave the plain black circle, and default cells get an
 * empty panel.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using System;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CImageColumnFormat : NImageColumnFormat
    {
        public static readonly NSchema CImageColumnFormatSchema = NSchema.Create(typeof(CImageColumnFormat), NImageColumnFormatSchema);

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            var panel = new NSingleVisiblePanel
            {
                BackgroundFill = new NColorFill(NColor.Black),
                Border = NBorder.CreateFilledBorder(NColor.Black),
                MaxWidth = 45,
                MaxHeight = 45,
                MinHeight = 45,
                MinWidth = 45
            };
            // A radius of 22 on a 45-pixel square rounds it into a near circle, and the tooltip's
            // radius of 52 on 105 pixels does the same.
            panel.Border.SetRadiuses(22);
            try
            {
                var image = value as NImage;

                if (image != null)
                {
                    var iSource = image.ImageSource as NBytesImageSource;
                    // Each fill gets its own deep clone, so neither the cell nor the tooltip holds
                    // the source value's image instance.
                    panel.BackgroundFill = new NImageFill(image.DeepClone() as NImage);
                    var panelTooltip = new NSingleVisiblePanel
                    {
                        BackgroundFill = new NImageFill(image.DeepClone() as NImage),
                        Border = NBorder.CreateFilledBorder(NColor.Black),
                        MaxWidth = 105,
                        MaxHeight = 105,
                        MinHeight = 105,
                        MinWidth = 105
                    };
                    panelTooltip.Border.SetRadiuses(52);

                    // The tooltip is attached only when the image comes from a byte source with at
                    // least one byte; other sources leave the cell without a preview.
                    if (iSource != null && iSource.Bytes.Any())
                    {
                        panel.Tooltip = new CTooltip(panelTooltip)
                        {
                            FirstShowDelay = 0,
                            Position = ENTooltipPosition.Right,
                            HotSpotPadding = new NMargins(5)
                        };
                    }
                }
            }
            catch (Exception)
            {
                // If building the fill or tooltip throws, the panel is still returned in whatever
                // state it had reached.
                return panel;
            }

            return panel;
        }

        public override void FormatDefaultDataCell(NDataCell dataCell)
        {
            dataCell.Content = new NSingleVisiblePanel();
        }
    }
}
