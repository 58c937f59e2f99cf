/*
 * Implements a text box that can mark itself as required by painting a coloured strip with a
 * symbol along its left edge. It never scrolls horizontally, always shows a vertical scroll bar,
 * selects all text when it gains focus and shows the full text in a tooltip when the text is wider
 * than the box and no password character is set. The context menu it creates has the header
 * cleared on each menu item. Public wrappers expose its key handlers, and two methods swap the
 * Valid and Invalid user classes.
 */
using Renvenor.Entrapass.Web.NOV;

using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTextBox : NTextBox
	{
		#region Static

		public static readonly NSchema CTextBoxSchema;
		public static readonly NProperty RequiredProperty, RequiredBackgroundFillProperty, RequiredSymbolProperty;
		/// <summary>
		/// Width of the required strip, including the left border.
		/// </summary>
		public const double RequiredWidth = 15;

		static CTextBox()
		{
			CTextBoxSchema = NSchema.Create(typeof(CTextBox), NTextBox.NTextBoxSchema);

			RequiredProperty = CTextBoxSchema.AddSlot("Required", typeof(bool), false);
			// Changing Required triggers measure and arrange, while the fill and symbol can come
			// from styles and only trigger a repaint.
			RequiredProperty.SetAffectsMeasure(true);
			RequiredProperty.SetAffectsArrange(true);

			RequiredBackgroundFillProperty = CTextBoxSchema.AddSlot("RequiredBackgroundFill", typeof(NFill), new NColorFill(NColor.Red));
			RequiredBackgroundFillProperty.SetStyleable(true);
			RequiredBackgroundFillProperty.SetAffectsDisplay(true);

			RequiredSymbolProperty = CTextBoxSchema.AddSlot("RequiredSymbol", typeof(NSymbol), CSymbol.Create(CSymbolShape.Star5, new NSize(7,7), new NColorFill(NColor.White), null));
			RequiredSymbolProperty.SetStyleable(true);
			RequiredSymbolProperty.SetAffectsDisplay(true);
		}

		#endregion Static

		#region Objects

		CTooltip tooltip;

		#endregion Objects

		#region Constructors

		public CTextBox() : base()
		{
			Initialize();
			RegisteringEvents();
			CreateTooltip();
		}
		public CTextBox(string text) : base(text)
		{
			Initialize();
			RegisteringEvents();
			CreateTooltip();
		}

		#endregion Constructors

		#region Properties

		public bool Required
		{
			get { return (bool)this.GetValue(RequiredProperty); }
			set { this.SetValue(RequiredProperty, value); }
		}
		public NFill RequiredBackgroundFill
		{
			get { return (NFill)this.GetValue(RequiredBackgroundFillProperty); }
			set { this.SetValue(RequiredBackgroundFillProperty, value); }
		}
		public NSymbol RequiredSymbol
		{
			get { return (NSymbol)this.GetValue(RequiredSymbolProperty); }
			set { this.SetValue(RequiredSymbolProperty, value); }
		}
		#endregion Properties

		#region Methods

		void Initialize()
		{
			this.HScrollMode = ENScrollMode.Never;
			this.VScrollMode = ENScrollMode.Always;
		}

		#endregion Methods

		#region Overrides

		protected override void OnPaintBackground(NPaintVisitor visitor)
		{
			base.OnPaintBackground(visitor);
			if (Required)
			{
				NRectangle borderBox = GetBorderEdge();
				// The strip starts at X 1 and sits inside the top and bottom borders; its width is
				// RequiredWidth less the left border, so with a border of 1 on each side and a
				// border box 30 high starting at Y 0 it spans 14 by 28 starting at Y 1.
				NRectangle requiredArea = new NRectangle(1, borderBox.Y+BorderThickness.Top, RequiredWidth-BorderThickness.Left, borderBox.Height-(BorderThickness.Top+BorderThickness.Bottom));
				visitor.SetFill(RequiredBackgroundFill);
				visitor.PaintRectangle(requiredArea);
				// The symbol is painted on top of the fill, and is skipped when no symbol is set.
				RequiredSymbol?.Paint(visitor, requiredArea);
			}
		}


		protected override NWidget CreatePopupWidget()
		{
			NWidget popup = base.CreatePopupWidget();

			if (popup is NMenu menu)
			{

				// Only items that are NMenuItem have their Header cleared; other items of the
				// popup menu are left untouched.
				var iterator = menu.Items.GetIterator();
				while (iterator.MoveNext())
				{
					if (iterator.Current is NMenuItem menuItem)
					{
						menuItem.Header = null;
					}
				}
			}

			return popup;
		}

		/// <summary>
		/// These wrappers let outside code feed key and character events through the protected
		/// handlers.
		/// </summary>
		public void DoKeyDown(NKeyEventArgs args)
		{
			OnKeyDown(args);
		}
		public void DoInputChar(NInputCharEventArgs args)
		{
			OnInputChar(args);
		}
		#endregion Overrides

		#region Methods

		private void CTextBox_GotFocus(NFocusChangeEventArgs arg)
		{
			SelectAll();
			// Stopping propagation keeps the focus event from reaching ancestors after the text is
			// selected.
			arg.StopPropagation();
		}

		void CreateTooltip()
		{
			// One tooltip is created per text box; its content is filled in on mouse enter.
			tooltip = new CTooltip() {
				ContentType = ENTooltipContentType.Text,
				ShowDuration = -1,
				NextShowDelay = 0,
				Position = ENTooltipPosition.Bottom,
				ShowOnDisabled = true
			};
			this.Tooltip = tooltip;
		}
		void RegisteringEvents()
		{
			this.MouseEnter += new Function<NMouseOverChangeEventArgs>(CTextBox_MouseEnter);
			GotFocus += new Function<NFocusChangeEventArgs>(CTextBox_GotFocus);
		}

		void CTextBox_MouseEnter(NMouseOverChangeEventArgs arg)
		{
			// The tooltip gets the text only when its desired width exceeds the actual width and
			// no password character is set; otherwise its show duration is set to 0.
			if (DesiredWidth > Width && PasswordChar == 0)
			{
				((CTooltip)Tooltip).SetContent(Text);
				((CTooltip)Tooltip).ShowDuration = -1;
			} else
			{
				((CTooltip)Tooltip).ShowDuration = 0;
			}
		}

		public void ShowInvalidTextbox()
		{
			// Each method removes the other class before adding its own, so the box carries either
			// Valid or Invalid.
			this.RemoveUserClass("Valid");
			this.AddUserClass("Invalid", false);
		}
		public void ShowValidTextBox()
		{
			this.RemoveUserClass("Invalid");
			this.AddUserClass("Valid", false);
		}
		#endregion Methods
	}
}
