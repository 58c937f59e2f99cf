/*
 * Extends the combo box with a placeholder hint, a required-field marker, a restricted mode and an
 * overflow tooltip. The hint is kept both as a DOM value and as an extra item at index 0.
 * Selecting that item resets the selection to null, and while nothing is selected OnPostPaint
 * draws the hint text over the content area. When Required is set, a strip RequiredWidth wide is
 * painted at the left and the hint text is narrowed to match. Restricted swaps in a resource hint
 * and disables the box.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CComboBox : NComboBox
    {
        /// <summary>
        /// Width of the required strip, used both when painting it and when narrowing the hint text
        /// area.
        /// </summary>
        public const double RequiredWidth = 15;

        #region Static Fields

        public static readonly NSchema CComboBoxSchema;
        public static readonly NProperty HintProperty;
        public static readonly NProperty HintFillProperty;
        public static readonly NProperty RequiredProperty;
        public static readonly NProperty RequiredBackgroundFillProperty;
        public static readonly NProperty RequiredSymbolProperty;
        public static readonly NProperty RestrictedProperty;
        static CComboBox()
        {
            CComboBoxSchema = NSchema.Create(typeof(CComboBox), NComboBoxSchema);

            HintProperty = CComboBoxSchema.AddSlot("Hint", NDomType.String, string.Empty);
            HintProperty.SetAffectsMeasure(true);
            HintProperty.SetAffectsDisplay(true);
            HintProperty.SetAffectsArrange(true);

            // Null by default; OnPostPaint then falls back to a black fill.
            HintFillProperty = CComboBoxSchema.AddSlot("HintFill", NFill.NFillSchema.DomType, null);
            HintFillProperty.SetStyleable(true);
            HintFillProperty.SetInherited(true);
            HintFillProperty.SetAffectsDisplay(true);

            RequiredProperty = CComboBoxSchema.AddSlot("Required", typeof(bool), false);
            RequiredProperty.SetAffectsMeasure(true);
            RequiredProperty.SetAffectsArrange(true);

            // Defaults to a red color fill behind the required marker.
            RequiredBackgroundFillProperty = CComboBoxSchema.AddSlot("RequiredBackgroundFill", typeof(NFill), new NColorFill(NColor.Red));
            RequiredBackgroundFillProperty.SetStyleable(true);
            RequiredBackgroundFillProperty.SetAffectsDisplay(true);

            // Defaults to a symbol built by CSymbol.Create with shape Star5, size 7 by 7 and a
            // white fill.
            RequiredSymbolProperty = CComboBoxSchema.AddSlot("RequiredSymbol", typeof(NSymbol),
                CSymbol.Create(CSymbolShape.Star5, new NSize(7, 7), new NColorFill(NColor.White), null));
            RequiredSymbolProperty.SetStyleable(true);
            RequiredSymbolProperty.SetAffectsDisplay(true);

            RestrictedProperty = CComboBoxSchema.AddSlot("Restricted", NDomType.Boolean, false);
            RestrictedProperty.SetAffectsMeasure(true);
            RestrictedProperty.SetAffectsDisplay(true);
            RestrictedProperty.SetAffectsArrange(true);
        }
        #endregion
        #region Constructors

        public CComboBox()
        {
            // ShowOnDisabled lets the tooltip still appear after Restricted disables the box.
            Tooltip = new CTooltip() { ContentType = ENTooltipContentType.Plain, ShowDuration = -1, NextShowDelay = 0, Position = ENTooltipPosition.Bottom, ShowOnDisabled = true };
            MouseEnter += CComboBox_MouseEnter;
            HScrollMode = ENScrollMode.None;
        }

        #endregion

        #region Public Properties

        public bool Required
        {
            get
            {
                return (bool)GetValue(RequiredProperty);
            }
            set
            {
                SetValue(RequiredProperty, value);
            }
        }

        public NFill RequiredBackgroundFill
        {
            get
            {
                return (NFill)GetValue(RequiredBackgroundFillProperty);
            }
            set
            {
                SetValue(RequiredBackgroundFillProperty, value);
            }
        }

        public NSymbol RequiredSymbol
        {
            get
            {
                return (NSymbol)GetValue(RequiredSymbolProperty);
            }
            set
            {
                SetValue(RequiredSymbolProperty, value);
            }
        }

        public string Hint
        {
            get
            {
                return (string)GetValue(HintProperty);
            }
            set
            {

                // The old hint is taken to be item 0, so a previous non-empty hint removes the
                // first item before the new one is inserted; assigning the same hint twice leaves
                // a single hint item.
                if (!string.IsNullOrEmpty((string)GetValue(HintProperty)) && Items.Count > 0)
                {
                    Items.RemoveAt(0);
                }

                SetValue(HintProperty, value);
                if (!string.IsNullOrEmpty(value))
                {
                    // If the value converts to a label, it is set to wrap before being wrapped in
                    // the hint item.
                    NLabel label = NWidget.FromObject(value) as NLabel;
                    if (label != null)
                    {
                        label.TextWrapMode = ENTextWrapMode.Wrap;
                        Items.Insert(0, new NComboBoxItem(label));
                    }
                    else
                    {
                        Items.Insert(0, new NComboBoxItem(value));
                    }
                }
            }
        }

        public NFill HintFill
        {
            get
            {
                return (NFill)GetValue(HintFillProperty);
            }
            set
            {
                SetValue(HintFillProperty, value);
            }

        }

        public bool Restricted
        {
            get
            {
                return (bool)GetValue(RestrictedProperty);
            }
            set
            {
                SetValue(RestrictedProperty, value);
                // Only true changes the hint and Enabled; false just stores the flag.
                if (value)
                {
                    Hint = SR.Restricted;
                    Enabled = false;

                }
            }
        }
        #endregion
        public void ClearNonDefaultItems()
        {
            Items.Clear();
            // After Clear the count is 0, so the setter removes nothing and re-inserts the hint
            // item at index 0.
            Hint = Hint;
        }

        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            base.OnPaintBackground(visitor);

            if (Required)
            {
                NRectangle borderEdge = GetBorderEdge();
                // Example: RequiredWidth 15 with border thickness 1 on each side and a border edge
                // 24 high gives a strip 14 wide and 22 high.
                NRectangle rect = new NRectangle(1, borderEdge.Y + BorderThickness.Top, RequiredWidth - BorderThickness.Left, borderEdge.Height - BorderThickness.Top - BorderThickness.Bottom);

                visitor.SetFill(RequiredBackgroundFill);
                visitor.PaintRectangle(rect);

                // A null symbol leaves only the filled strip.
                RequiredSymbol?.Paint(visitor, rect);
            }
        }

        protected override void OnSelectedIndexChanged(NValueChangeData data)
        {
            base.OnSelectedIndexChanged(data);

            // Keeps the hint item from staying selected, which in turn lets OnPostPaint draw the
            // hint.
            if (!string.IsNullOrEmpty(Hint) && SelectedIndex == 0)
                SelectedItem = null;
        }

        void CComboBox_MouseEnter(NMouseOverChangeEventArgs arg)
        {
            // DesiredWidth above Width means the selected text is cut off; only then is the label
            // text copied into the tooltip and ShowDuration set to -1, otherwise ShowDuration is
            // set to 0.
            if (SelectedItem != null && !IsPopupOpened && SelectedItem.DesiredWidth > SelectedItem.Width)
            {
                ((CTooltip)Tooltip).SetContent(((NLabel)SelectedItem.Content).Text);
                ((CTooltip)Tooltip).ShowDuration = -1;
            }
            else
            {
                ((CTooltip)Tooltip).ShowDuration = 0;
            }
        }

        protected override void OnPostPaint(NPaintVisitor visitor)
        {
            base.OnPostPaint(visitor);

            NRectangle clientRect = GetContentEdge();

            // Nothing is drawn when the content area has collapsed.
            if (clientRect.Width <= 0 )
            {
                return;
            }

            if (!string.IsNullOrEmpty(Hint) && SelectedItem == null)
            {
                visitor.ClearStroke();
                visitor.SetFill(HintFill ?? new NColorFill(NColor.Black));
                visitor.SetFont(Font);

                NPaintTextRectSettings settings = new NPaintTextRectSettings()
                {
                    WrapMode = ENTextWrapMode.Wrap,
                    HorzAlign = ENTextHorzAlign.Left,
                    VertAlign = ENTextVertAlign.Center,
                };
                if (Required)
                {
                    // Example: content width 200 with the required strip and a 20-wide drop-down
                    // button leaves 165 for the hint text.
                    clientRect.Width -= RequiredWidth;
                }

                clientRect.Width -= DropDownButton.Width;
                
                visitor.PaintString(clientRect, Hint, ref settings);
            }
        }
    }
}
