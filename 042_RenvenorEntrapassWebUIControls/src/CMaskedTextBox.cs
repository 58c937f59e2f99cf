/*
 * Masked text box with three extra mask characters and an optional required marker. X accepts a
 * hex digit, M a digit 0 to 5, and H hour digits kept within 00 to 23 by checking the neighbouring
 * H position. Accepted characters overwrite the position at the caret and the caret advances.
 * Pasted text is routed per character through the same checks, and removing a selection turns X, M
 * and H letters in the text into prompt characters. When Required is set, a strip along the left
 * edge is filled with RequiredBackgroundFill and overlaid with RequiredSymbol.
 */
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Text;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CMaskedTextBox : NMaskedTextBox
    {
        private const char HexMaskChar = 'X';
        private const char MinuteMaskChar = 'M';
        private const char HourMaskedChar = 'H';

        public CMaskedTextBox()
        {
            this.SelectAllOnFocus = true;
        }

        /// <summary>
        /// Width of the required strip at the left edge; the left border thickness is subtracted
        /// from it when painting.
        /// </summary>
        public const double RequiredWidth = 15;

        public bool Required
        {
            get { return (bool) this.GetValue(RequiredProperty); }
            set { this.SetValue(RequiredProperty, value); }
        }

        public NFill RequiredBackgroundFill
        {
            get { return (NFill) this.GetValue(RequiredBackgroundFillProperty); }
            set { this.SetValue(RequiredBackgroundFillProperty, value); }
        }

        public NSymbol RequiredSymbol
        {
            get { return (NSymbol) this.GetValue(RequiredSymbolProperty); }
            set { this.SetValue(RequiredSymbolProperty, value); }
        }

        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            // The base background is painted first so the strip draws on top of it.
            base.OnPaintBackground(visitor);

            if (this.Required)
            {
                NRectangle borderEdge = this.GetBorderEdge();
                // The strip starts at x = 1 and sits inside the top and bottom borders; e.g. with
                // a 1-unit border and a border edge at Y 0 with height 24, the rectangle is (1, 1,
                // 14, 22).
                NRectangle rect = new NRectangle(1, borderEdge.Y + this.BorderThickness.Top, RequiredWidth - this.BorderThickness.Left,
                                                 borderEdge.Height - this.BorderThickness.Top - this.BorderThickness.Bottom);
                visitor.SetFill(this.RequiredBackgroundFill);
                visitor.PaintRectangle(rect);
                // A null symbol leaves just the filled strip.
                this.RequiredSymbol?.Paint(visitor, rect);
            }
        }

        public override bool InsertReplaceChar(char ch)
        {
            // Any selection is cleared before the caret is checked, so typing over a selection
            // first empties it.
            this.RemoveSelectedText();

            // A caret at or past MaxLength rejects the character without raising
            // MaskInputRejected.
            if (this.CaretPos.InsertIndex >= this.MaxLength)
            {
                return false;
            }

            this.RemoveSelectedText();
            // With an invalid caret on a read-only box, the base decides what happens.
            if (this.CaretPos.IsValid == false && this.ReadOnly)
            {
                return base.InsertReplaceChar(ch);
            }

            if (this.CaretPos.InsertIndex == this.MaxLength)
            {
                new NMaskInputRejectedEventArgs(NMaskedTextBox.MaskInputRejectedEvent, this, ch,
                                                ENMaskedTextBoxRejectReason.OutOfRange).Raise();
            }

            // The mask character under the caret picks the rule; the caret index must lie within
            // Mask.
            char maskChar = this.Mask[this.CaretPos.InsertIndex];

            switch (maskChar)
            {
                case MinuteMaskChar:
                    // Each M position accepts only 0 to 5; e.g. typing 7 raises MaskInputRejected
                    // with OutOfRange and returns false.
                    if (ch >= '0' && ch <= '5')
                    {
                        this.InsertCharacter(ch);
                        return true;
                    }
                    new NMaskInputRejectedEventArgs(NMaskedTextBox.MaskInputRejectedEvent, this, ch,
                                                    ENMaskedTextBoxRejectReason.OutOfRange).Raise();
                    return false;
                case HourMaskedChar:
                    // Second digit of an hour pair, checked against the first digit already in
                    // Text: after 0 or 1 any digit is accepted, after 2 only 0 to 3, so 23 passes
                    // and 24 is rejected; if the first position still holds the prompt character,
                    // every digit is rejected.
                    if (this.CaretPos.InsertIndex != 0 &&
                        this.Mask[this.CaretPos.InsertIndex - 1] == HourMaskedChar)
                    {
                        char previousCharacter = this.Text[this.CaretPos.InsertIndex - 1];
                        if (previousCharacter == '0' || previousCharacter == '1')
                        {
                            if (ch >= '0' && ch <= '9')
                            {
                                this.InsertCharacter(ch);
                                return true;
                            }
                        }
                        else if (previousCharacter == '2' && ch >= '0' && ch <= '3')
                        {
                            this.InsertCharacter(ch);
                            return true;
                        }
                    }
                    else if (this.CaretPos.InsertIndex != this.Text.Length - 1 &&
                             this.Mask[this.CaretPos.InsertIndex + 1] == HourMaskedChar)
                    {
                        char nextCharacter = this.Text[this.CaretPos.InsertIndex + 1];
                        if ((nextCharacter == this.PromptChar || (nextCharacter >= '0' && nextCharacter <= '3')) && ch == '2')
                        {
                            this.InsertCharacter(ch);
                            return true;
                        }
                        if ((ch == '0' || ch == '1') &&
                            (nextCharacter == this.PromptChar || (nextCharacter >= '0' && nextCharacter <= '9')))
                        {
                            this.InsertCharacter(ch);
                            return true;
                        }
                    }
                    // Reached by any rejected hour digit, including an H position with no H next
                    // to it.
                    new NMaskInputRejectedEventArgs(NMaskedTextBox.MaskInputRejectedEvent, this, ch,
                                                    ENMaskedTextBoxRejectReason.OutOfRange).Raise();
                    return false;
                case HexMaskChar:
                    // Letters a to f are accepted in either case and stored as typed.
                    if ((ch >= '0' && ch <= '9') || ((ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F')))
                    {
                        this.InsertCharacter(ch);
                        return true;
                    }
                    new NMaskInputRejectedEventArgs(NMaskedTextBox.MaskInputRejectedEvent, this, ch,
                                                    ENMaskedTextBoxRejectReason.OutOfRange).Raise();
                    return false;
                default:
                    // Other mask characters follow the base rules.
                    return base.InsertReplaceChar(ch);
            }
        }

        private void InsertCharacter(char ch)
        {
            // Overwrites the character at the caret instead of inserting, so Text keeps its
            // length; Text must be longer than the caret index.
            char[] characters = this.Text.ToArray();
            characters[this.CaretPos.InsertIndex] = ch;
            this.Text = new string(characters);
            // Advancing the caret lets the next typed or pasted character land on the following
            // position.
            this.MoveCaret(ENCaretMoveDirection.Next);
        }

        public override bool RemoveSelectedText()
        {
            // When the base removed nothing, Text is left untouched and false is returned.
            if (!base.RemoveSelectedText())
            {
                return false;
            }
            // Every X, M or H letter anywhere in Text after the removal becomes the prompt
            // character.
            this.Text = this.Text.Replace(HexMaskChar, this.PromptChar);
            this.Text = this.Text.Replace(MinuteMaskChar, this.PromptChar);
            this.Text = this.Text.Replace(HourMaskedChar, this.PromptChar);
            return true;
        }

        /// <summary>
        /// Each pasted character for an X, M or H position is placed through InsertReplaceChar, so it
        /// is checked like typed input; the base places the others one at a time.
        /// </summary>
        public override bool InsertReplaceText(string text)
        {
            // Counts characters that reached a mask position, whether they were accepted or
            // rejected.
            int index = 0;
            text.ForEach(c =>
                {
                    // Once the caret is past the mask, this and every remaining character are
                    // skipped; the return only ends the current lambda call.
                    if (this.CaretPos.InsertIndex >= this.Mask.Length)
                    {
                        return;
                    }
                    // A rejected character leaves the caret where it is, so the next pasted
                    // character is tried at the same position.
                    if (this.Mask[this.CaretPos.InsertIndex] == 'X')
                    {
                        this.InsertReplaceChar(c);
                    }
                    else if (this.Mask[this.CaretPos.InsertIndex] == 'M')
                    {
                        this.InsertReplaceChar(c);
                    }
                    else if (this.Mask[this.CaretPos.InsertIndex] == 'H')
                    {
                        this.InsertReplaceChar(c);
                    }
                    else
                    {
                        base.InsertReplaceText(c.ToString());
                    }
                    // e.g. pasting "1G" at two X positions places 1, rejects G at the next
                    // position, and still returns true since index ends at 2.
                    ++index;
                });
            // Empty text only removes the selection, which the base does.
            return text.Length == 0 ? base.InsertReplaceText(text) : index > 0;
        }

		#region Schema

		static CMaskedTextBox()
        {
            // The slots below are registered here, before any instance can read them.
            CMaskedTextBoxSchema = NSchema.Create(typeof(CMaskedTextBox), NMaskedTextBox.NMaskedTextBoxSchema);

            // Required defaults to false and marks measure and arrange as affected when it
            // changes.
            RequiredProperty = CMaskedTextBoxSchema.AddSlot("Required", typeof(bool), false);
            RequiredProperty.SetAffectsMeasure(true);
            RequiredProperty.SetAffectsArrange(true);

            // The default fill is solid red; it is styleable and changes only affect display.
            RequiredBackgroundFillProperty = CMaskedTextBoxSchema.AddSlot("RequiredBackgroundFill", typeof(NFill),
                                                                         new NColorFill(NColor.Red));
            RequiredBackgroundFillProperty.SetStyleable(true);
            RequiredBackgroundFillProperty.SetAffectsDisplay(true);

            // The default symbol is a white Star5 shape, 7 by 7.
            RequiredSymbolProperty = CMaskedTextBoxSchema.AddSlot("RequiredSymbol", typeof(NSymbol),
                                                                 CSymbol.Create(
                                                                     CSymbolShape.Star5, new NSize(7, 7), new NColorFill(NColor.White), null));
            RequiredSymbolProperty.SetStyleable(true);
            RequiredSymbolProperty.SetAffectsDisplay(true);
        }

        /// <summary>
        /// Assigned once in the static constructor above.
        /// </summary>
        public static readonly NSchema CMaskedTextBoxSchema;
        public static readonly NProperty RequiredProperty;
        public static readonly NProperty RequiredBackgroundFillProperty;
        public static readonly NProperty RequiredSymbolProperty;	

		#endregion
	}
}
