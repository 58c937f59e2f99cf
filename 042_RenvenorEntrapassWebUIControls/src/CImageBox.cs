/*
 * An image box with an extra MarginsPerimeter property that sets one uniform margin on all four
 * sides. The property is registered on the type's schema, with getter and setter delegates backed
 * by a private field.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class CImageBox : NImageBox
    {
        public CImageBox()
        {
        }

        public CImageBox(NImage image):base(image)
        {
        }

        /// <summary>
        /// Backing store read by the MarginsPerimeter getter delegate; changing Margins directly
        /// afterwards does not update it.
        /// </summary>
        double marginPerimeter;
        public double MarginsPerimeter
        {
            get { return (double)GetValue(MarginsPerimeterProperty); }
            set { SetValue(MarginsPerimeterProperty, value); }
        }

        public static readonly NSchema CImageBoxSchema = NSchema.Create(typeof(CImageBox), NImageBox.NImageBoxSchema);
        /// <summary>
        /// Defaults to 0. The setter delegate stores the value and rebuilds Margins, so setting 4
        /// gives a margin of 4 on the left, top, right and bottom.
        /// </summary>
        public static readonly NProperty MarginsPerimeterProperty = CImageBoxSchema.AddMember("MarginsPerimeter", 
                                                                                              NDomType.Double, 
                                                                                              0d, 
                                                                                              delegate (NNode node) { return ((CImageBox)node).marginPerimeter; },
                                                                                              delegate (NNode node, object value) 
                                                                                              {
                                                                                                  ((CImageBox)node).marginPerimeter = (double)value;
                                                                                                  ((CImageBox)node).Margins = new NMargins((double)value);
                                                                                              });
    }
}
