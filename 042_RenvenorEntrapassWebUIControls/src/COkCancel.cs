/*
 * Widget holding an OK button and a Cancel button in two non-nullable child slots, each tagged
 * with its window result. MeasureContent sizes both buttons, optionally gives them a common size
 * and returns the size of the pair; ArrangeContent then places them from those stored sizes, so
 * measure must run before arrange. Orientation, Alignment, Spacing and Platform decide the
 * placement, and on the Apple platform a horizontal pair puts Cancel first. Each layout slot is
 * marked as affecting measure and arrange, so changing one lays the pair out again.
 */
using System;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class COkCancel : NWidget
    {
        /// <summary>
        /// Slot handles assigned once in the static constructor; the matching instance properties
        /// read and write through them.
        /// </summary>
        public static readonly NProperty OrientationProperty;
        public static readonly NProperty AlignmentProperty;
        public static readonly NProperty EqualSizeProperty;
        public static readonly NProperty SpacingProperty;
        public static readonly NProperty PlatformProperty;
        public static readonly NSchema COkCancelSchema;
        /// <summary>
        /// Child slots for the two buttons, both registered as non-nullable.
        /// </summary>
        public static readonly NChild OkButtonChild;
        public static readonly NChild CancelButtonChild;

        /// <summary>
        /// Button texts default to the Ok and Cancel strings from SR.
        /// </summary>
        public COkCancel() : this(SR.Ok) 
        {            
        }

        public COkCancel(string okText) : this(okText, SR.Cancel)
        {
        }

        public COkCancel(string okText, string cancelText)
        {
            // OK is a plain NButton and Cancel a CSecondaryButton, matching the types the child
            // slots were registered with.
            NButton okButton = new NButton(okText);
            okButton.WindowResult = ENWindowResult.OK;
            this.SetChild(OkButtonChild, okButton);

            CSecondaryButton cancelButton = new CSecondaryButton(cancelText);
            cancelButton.WindowResult = ENWindowResult.Cancel;
            this.SetChild(CancelButtonChild, cancelButton);
        }

        /// <summary>
        /// The setter replaces the child in its slot; the slot is registered as non-nullable, so
        /// null is not a valid value.
        /// </summary>
        public NButton OkButton
        {
            get { return (NButton)this.GetChild(OkButtonChild); }
            set { this.SetChild(OkButtonChild, value); }
        }

        /// <summary>
        /// The getter casts to CSecondaryButton, the type the slot was registered with.
        /// </summary>
        public CSecondaryButton CancelButton
        {
            get { return (CSecondaryButton)this.GetChild(CancelButtonChild); }
            set { this.SetChild(CancelButtonChild, value); }
        }

        #region Properties

        public ENHVOrientation Orientation
        {
            get { return (ENHVOrientation)this.GetValue(OrientationProperty); }
            set { this.SetValue(OrientationProperty, value); }
        }

        public ENRelativeAlignment Alignment
        {
            get { return (ENRelativeAlignment)this.GetValue(AlignmentProperty); }
            set { this.SetValue(AlignmentProperty, value); }
        }

        public bool EqualSize
        {
            get { return (bool)this.GetValue(EqualSizeProperty); }
            set { this.SetValue(EqualSizeProperty, value); }
        }

        public double Spacing
        {
            get { return (double)this.GetValue(SpacingProperty); }
            set { this.SetValue(SpacingProperty, value); }
        }

        public ENPlatform Platform
        {
            get { return (ENPlatform)this.GetValue(PlatformProperty); }
            set { this.SetValue(PlatformProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Arranges the content of the widget using its own mechanism of arrangement.
        /// </summary>
        /// <param name="contentArea">The rectangle to be used for arranging the content.</param>
        protected override void ArrangeContent(NRectangle contentArea)
        {
            // Positions come from the button sizes stored by MeasureContent; the base arrange runs
            // first and the slots set below follow it.
            base.ArrangeContent(contentArea);

            if (this.Orientation == ENHVOrientation.Horizontal)
            {
                // compute x offset depending on alignment
                double xOffset;
                switch (this.Alignment)
                {
                    case ENRelativeAlignment.Near:
                        // Near starts the pair at the left of the content area.
                        xOffset = contentArea.X;
                        break;

                    case ENRelativeAlignment.Center:
                        {
                            // Half the combined width of the pair is taken off the middle; e.g. a
                            // 200-wide area with two 80-wide buttons and spacing 6 gives offset 83
                            // and xOffset 17.
                            double offset = (this.OkButton.Width + this.Spacing + this.CancelButton.Width) / 2;
                            xOffset = (contentArea.Width / 2) - offset;
                        }
                        break;

                    case ENRelativeAlignment.Far:
                        // Far pushes the pair to the right end, clamped at 0; e.g. 200 - 80 - 6 -
                        // 80 gives 34, and a 150-wide area gives 0 instead of -16.
                        xOffset = Math.Max(contentArea.Width - this.CancelButton.Width - this.Spacing - this.OkButton.Width, 0);
                        break;

                    default:
                        // Only Near, Center and Far are placed; any other value throws.
                        throw new ArgumentOutOfRangeException(
                              $"The value {this.Alignment} is out of range");
                }

                // Apple order is Cancel then OK, every other platform OK then Cancel; both share
                // the top of the content area and the second starts Spacing after the first one's
                // right edge.
                if (this.Platform == ENPlatform.Apple)
                {
                    this.CancelButton.ArrangeSlot = new NRectangle(xOffset, contentArea.Y, this.CancelButton.Width, this.CancelButton.Height);
                    this.OkButton.ArrangeSlot = new NRectangle(this.CancelButton.ArrangeSlot.Right + this.Spacing, contentArea.Y,
                                                               this.OkButton.Width, this.OkButton.Height);
                }
                else
                {
                    this.OkButton.ArrangeSlot = new NRectangle(xOffset, contentArea.Y, this.OkButton.Width, this.OkButton.Height);
                    this.CancelButton.ArrangeSlot = new NRectangle(this.OkButton.ArrangeSlot.Right + this.Spacing, contentArea.Y,
                                                                   this.CancelButton.Width, this.CancelButton.Height);
                }
            }
            else
            {
                // Vertical layout always stacks OK above Cancel, whatever the platform, both at
                // contentArea.X.
                double yOffset;
                switch (this.Alignment)
                {
                    case ENRelativeAlignment.Near:
                        yOffset = contentArea.Y;
                        break;

                    case ENRelativeAlignment.Center:
                        {
                            // Same centering rule as the horizontal case, using heights.
                            double offset = (this.OkButton.Height + this.Spacing + this.CancelButton.Height) / 2;
                            yOffset = (contentArea.Height / 2) - offset;
                        }
                        break;

                    case ENRelativeAlignment.Far:
                        // Unlike the horizontal Far case, this offset is not clamped, so an area
                        // shorter than the pair gives a negative offset.
                        yOffset = contentArea.Height - this.CancelButton.Height - this.Spacing - this.OkButton.Height;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(string.Format("The value {0} is out of range", this.Alignment));
                }

                this.OkButton.ArrangeSlot = new NRectangle(contentArea.X, yOffset, this.OkButton.Width, this.OkButton.Height);
                this.CancelButton.ArrangeSlot = new NRectangle(contentArea.X, this.OkButton.ArrangeSlot.Bottom + this.Spacing,
                                                              this.CancelButton.Width, this.CancelButton.Height);
            }
        }

        /// <summary>
        /// Measures the size of the content of the widget using its own mechanism of measurement
        /// </summary>
        /// <param name="defaultMeasure">Determines whether the measure should be default i.e. natural.</param>
        /// <returns>The size that the content of the widget will be if arranged by the NWidget.ArrangeContent.</returns>
        protected override NSize MeasureContent(bool defaultMeasure)
        {
            // Each button's measure is stored as its Size, which ArrangeContent later reads back
            // through Width and Height.
            this.OkButton.Size = this.OkButton.GetMeasure(defaultMeasure);
            this.CancelButton.Size = this.CancelButton.GetMeasure(defaultMeasure);

            // With one button collapsed the result is the other's size alone, with no spacing and
            // no equal sizing.
            if (this.OkButton.Visibility == ENVisibility.Collapsed)
            {
                return this.CancelButton.Size;
            }
            if (this.CancelButton.Visibility == ENVisibility.Collapsed)
            {
                return this.OkButton.Size;
            }
            if (this.EqualSize)
            {
                // e.g. OK measuring 60 by 24 and Cancel 80 by 28 both become 80 by 28.
                double width = Math.Max(this.OkButton.Width, this.CancelButton.Width);
                double height = Math.Max(this.OkButton.Height, this.CancelButton.Height);
                this.OkButton.Size = new NSize(width, height);
                this.CancelButton.Size = new NSize(width, height);
            }

            if (this.Orientation == ENHVOrientation.Horizontal)
            {
                // Continuing that example, the horizontal pair is 80 + 6 + 80 = 166 wide and 28
                // high.
                return new NSize(this.OkButton.Width + this.Spacing + this.CancelButton.Width,
                              Math.Max(this.OkButton.Height, this.CancelButton.Height));
            }
            else
            {
                // Vertically the same pair is 80 wide and 28 + 6 + 28 = 62 high.
                return new NSize(Math.Max(this.OkButton.Width, this.CancelButton.Width),
                              this.OkButton.Height + this.Spacing + this.CancelButton.Height);
            }
        }

        #endregion

        #region Constructors, Schema

        static COkCancel()
        {
            COkCancelSchema = NSchema.Create(typeof(COkCancel), NWidget.NWidgetSchema);
            COkCancelSchema.MakeContainer();

            OkButtonChild = COkCancelSchema.AddChild("OkButton", typeof(NButton));
            OkButtonChild.SetNullable(false);

            CancelButtonChild = COkCancelSchema.AddChild("CancelButton", typeof(CSecondaryButton));
            CancelButtonChild.SetNullable(false);

            // Defaults are horizontal orientation, Far alignment, equal sizes and spacing 6, all
            // four styleable.
            OrientationProperty = COkCancelSchema.AddSlot("Orientation", typeof(ENHVOrientation), ENHVOrientation.Horizontal);
            OrientationProperty.SetAffectsMeasure(true);
            OrientationProperty.SetAffectsArrange(true);
            OrientationProperty.SetStyleable(true);

            AlignmentProperty = COkCancelSchema.AddSlot("Alignment", typeof(ENRelativeAlignment), ENRelativeAlignment.Far);
            AlignmentProperty.SetAffectsMeasure(true);
            AlignmentProperty.SetAffectsArrange(true);
            AlignmentProperty.SetStyleable(true);

            EqualSizeProperty = COkCancelSchema.AddSlot("EqualSize", NDomType.Boolean, true);
            EqualSizeProperty.SetAffectsMeasure(true);
            EqualSizeProperty.SetAffectsArrange(true);
            EqualSizeProperty.SetStyleable(true);

            SpacingProperty = COkCancelSchema.AddSlot("Spacing", NDomType.Double, 6.0);
            SpacingProperty.SetAffectsMeasure(true);
            SpacingProperty.SetAffectsArrange(true);
            SpacingProperty.SetStyleable(true);

            // Platform defaults to NApplication.Platform as read when the type initializes, and
            // unlike the other slots it is not styleable.
            PlatformProperty = COkCancelSchema.AddSlot("Platform", typeof(ENPlatform), NApplication.Platform);
            PlatformProperty.SetAffectsMeasure(true);
            PlatformProperty.SetAffectsArrange(true);
        }

        #endregion
    }
}
