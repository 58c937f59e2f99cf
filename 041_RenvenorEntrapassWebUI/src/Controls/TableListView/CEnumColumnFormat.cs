/*
 * Shows enum grid cells as their member names, optionally with spaces inserted before capitals and
 * digits, and null cells as empty labels.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.TableListView
{
    public class CEnumColumnFormat : NEnumColumnFormat
    {
        public static readonly NSchema CEnumColumnFormatSchema = NSchema.Create(typeof(CEnumColumnFormat), NEnumColumnFormatSchema);

        protected override NWidget CreateNullDataCellView(NDataCell dataCell)
        {
            return new NLabel();
        }

        protected override NWidget CreateValueDataCellView(NDataCell dataCell, object value)
        {
            //get the name
            var nameText = Format(value);
            NLabel label = new NLabel(nameText);

            //return the content
            return label;
        }

        /// <summary>
        /// Uses value.ToString, so a flags value with several bits set yields comma-joined member
        /// names; the inherited InsertSpacesBeforeUppersAndDigits option then decides whether
        /// NStringHelpers splits the name.
        /// </summary>
        private string Format(object value)
        {
            var nameText = value.ToString();

            if (InsertSpacesBeforeUppersAndDigits)
            {
                nameText = NStringHelpers.InsertSpacesBeforeUppersAndDigits(nameText);
            }

            return nameText;
        }
    }
}
