/*
 * Extends the autocomplete box with a drop-down button and a painted marker for required input.
 * Each property is registered once on a schema in the static constructor and read back through a
 * typed wrapper. A schema-level click handler turns presses on the drop-down button into a popup
 * toggle. Measure and arrange make room for the button beside or below the inner pair box, and the
 * popup hooks rewrite the list box's search string so that an empty or button-opened popup lists
 * every item. When Required is true, the background also gets a filled strip with a symbol at its
 * left edge.
 */
using System;
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls;

/// <summary>
/// Autocomplete combo box
/// </summary>
public class CAutoCompleteComboBox : NAutoCompleteBox
{
	/// <summary>Required width if CAutoCompleteComboBox class</summary>
	public const double RequiredWidth = 15;

	/// <summary>Schema describing the CAutoCompleteComboBox class</summary>
	public static readonly NSchema CAutoCompleteComboBoxSchema;

	/// <summary>Required property</summary>
	public static readonly NProperty RequiredProperty;

	/// <summary>RequiredBackgroundFill property</summary>
	public static readonly NProperty RequiredBackgroundFillProperty;

	/// <summary>RequiredSymbol property</summary>
	public static readonly NProperty RequiredSymbolProperty;

	/// <summary>DropDownButton child</summary>
	public static readonly NChild DropDownButtonChild;

	/// <summary>DropDownButtonPosition property</summary>
	public static readonly NProperty DropDownButtonPositionProperty;

	/// <summary>
	/// Runs once for the type. The schema is created as a child of the autocomplete box schema so
	/// the inherited properties stay available, and each slot is then added with its default. The
	/// instance properties below work only through these slots.
	/// </summary>
	static CAutoCompleteComboBox()
	{
		CAutoCompleteComboBoxSchema = NSchema.Create(typeof(CAutoCompleteComboBox), NAutoCompleteBoxSchema);

		RequiredProperty = CAutoCompleteComboBoxSchema.AddSlot(
			"Required",
			typeof(bool),
			false);
		// Changing Required starts a new measure and arrange pass, not just a repaint.
		RequiredProperty.SetAffectsMeasure(true);
		RequiredProperty.SetAffectsArrange(true);

		RequiredBackgroundFillProperty = CAutoCompleteComboBoxSchema.AddSlot(
			"RequiredBackgroundFill",
			typeof(NFill),
			new NColorFill(NColor.Red));
		// Fill and symbol can come from styles, and a change to them only needs a repaint.
		RequiredBackgroundFillProperty.SetStyleable(true);
		RequiredBackgroundFillProperty.SetAffectsDisplay(true);

		RequiredSymbolProperty = CAutoCompleteComboBoxSchema.AddSlot(
			"RequiredSymbol",
			typeof(NSymbol),
			CSymbol.Create(CSymbolShape.Star5, new NSize(7, 7), new NColorFill(NColor.White), null));
		RequiredSymbolProperty.SetStyleable(true);
		RequiredSymbolProperty.SetAffectsDisplay(true);

		DropDownButtonChild = CAutoCompleteComboBoxSchema.AddChild(
			"DropDownButton",
			typeof(NDropDownEditDropDownButton));
		DropDownButtonChild.SetCreateOnDemand(true);

		DropDownButtonPositionProperty = CAutoCompleteComboBoxSchema.AddSlot(
			"DropDownButtonPosition",
			typeof(ENDropDownEditButtonPosition),
			ENDropDownEditButtonPosition.Right);
		DropDownButtonPositionProperty.SetStyleable(true);
		DropDownButtonPositionProperty.SetAffectsMeasure(true);
		DropDownButtonPositionProperty.SetAffectsArrange(true);

		// Registered on the schema, the handler receives button clicks inside every instance;
		// CurrentTargetNode is then the box and TargetNode the pressed button.
		CAutoCompleteComboBoxSchema.AddEventHandler(NButtonBase.ClickEvent, new NEventHandler<NEventArgs>(DropDownButtonClick));
	}

	/// <summary>
	/// Constructor
	/// </summary>
	public CAutoCompleteComboBox()
	{
		this.DropDownButton = new NDropDownEditDropDownButton();
		// Matching ignores case and finds the typed text anywhere in an item, so "an" matches both
		// "Plan" and "Anchor".
		this.CaseSensitive = false;
		this.StringMatchMode = ENStringMatchMode.Contains;
	}

	/// <summary>
	/// Gets/set the required state of this widget
	/// </summary>
	public bool Required
	{
		get { return (bool)GetValue(RequiredProperty); }
		set { SetValue(RequiredProperty, value); }
	}

	/// <summary>
	/// Gets/set the required background fill
	/// </summary>
	public NFill RequiredBackgroundFill
	{
		get { return (NFill)GetValue(RequiredBackgroundFillProperty); }
		set { SetValue(RequiredBackgroundFillProperty, value); }
	}

	/// <summary>
	/// Gets/set the required symbol to display
	/// </summary>
	public NSymbol RequiredSymbol
	{
		get { return (NSymbol)GetValue(RequiredSymbolProperty); }
		set { SetValue(RequiredSymbolProperty, value); }
	}

	/// <summary>
	/// Gets the auto complete combo box's drop down button
	/// </summary>
	public NDropDownEditDropDownButton DropDownButton
	{
		get { return (NDropDownEditDropDownButton)GetChild(DropDownButtonChild); }
		set { SetChild(DropDownButtonChild, value); }
	}

	/// <summary>
	/// Gets/sets the drop down button position
	/// </summary>
	public ENDropDownEditButtonPosition DropDownButtonPosition
	{
		get { return (ENDropDownEditButtonPosition)GetValue(DropDownButtonPositionProperty); }
		set { SetValue(DropDownButtonPositionProperty, value); }
	}
	public int MaxLength
	{
		// The length limit belongs to the inner text box; this property only forwards it.
		get => this.TextBox.MaxLength;
		set => this.TextBox.MaxLength = value;
	}


	public void InitAutoComplete<TDataSourceItem>(IEnumerable<TDataSourceItem> autoCompleteSource)
	{
		// Adapts the sequence with ToINIterable, because the base class expects the library's
		// iterable type.
		base.InitAutoComplete(autoCompleteSource.ToINIterable());
	}

	public void InitAutoComplete<TDataSourceItem>(IEnumerable<TDataSourceItem> autoCompleteSource, NWidgetFactory<TDataSourceItem> autoCompleteFactory)
	{
		base.InitAutoComplete(autoCompleteSource.ToINIterable(), autoCompleteFactory);
	}

	protected virtual void OnDropDownButtonClicked()
	{
		// Opens the popup when it is closed and closes it when it is open; subclasses can override
		// this.
		TogglePopup();
	}

	protected virtual void OnOtherButtonClicked(NEventArgs args) { }

	static void DropDownButtonClick(NEventArgs args)
	{
		// A click that an earlier handler already cancelled is ignored.
		if (args.Cancel)
		{
			return;
		}
		var autoComplete = (CAutoCompleteComboBox)args.CurrentTargetNode;
		if ((NButtonBase)args.TargetNode == autoComplete.DropDownButton)
		{
			autoComplete.OnDropDownButtonClicked();
			// Marking the click cancelled means this handler, and any later one that checks
			// Cancel, skips it.
			args.Cancel = true;
		}
		else
		{
			// Clicks on any other button inside the box go to this hook, which does nothing by
			// default.
			autoComplete.OnOtherButtonClicked(args);
		}
	}

	/// <see cref="NAutoCompleteBox"/>
	protected override bool OnPopupOpening()
	{
		if (!base.OnPopupOpening())
		{
			return false;
		}
		// Opening the popup forces the wildcard search, so the full list shows whatever text has
		// been typed.
		this.OverrideSearchString(showAll:true);
		return true;
	}

	/// <see cref="NAutoCompleteBox"/>
	protected override bool ShouldShowPopup(NListBox listBox)
	{
		// Runs before the base decides; with empty text, the wildcard makes the popup list all
		// items.
		this.OverrideSearchString();
		return base.ShouldShowPopup(listBox);
	}

	/// <see cref="NAutoCompleteBox"/>
	protected override void OnPopupClosed()
	{
		base.OnPopupClosed();
		this.TextBox.AlwaysShowCaret = false;
	}

	/// <summary>
	/// Overrides the <see cref="NListBoxBase.SearchString"/>.
	/// </summary>
	protected virtual void OverrideSearchString(bool showAll = false)
	{
		var listBox = (INSearchableListBox)this.ListBox;
		// Seeds a missing search string from the current text: Text "ab" gives ['a','b'], and no
		// text gives an empty array. A search string that already exists is left as it is here.
		if (listBox.SearchString == null)
		{
			listBox.SearchString = String.IsNullOrEmpty(this.Text) ? new char[0] : this.Text.ToCharArray();
		}
		// Empty text or showAll replaces the search string with "*", overriding the seed, so Text
		// "" or an opening popup always ends with ['*'].
		if (String.IsNullOrEmpty(this.Text) || showAll)
		{
			listBox.SearchString = "*".ToCharArray();
		}
	}

	protected override void ArrangeContent(NRectangle ca){
		// The base arranges the pair box first; its slot is then shrunk to make room for the
		// button.
		base.ArrangeContent(ca);
		NDropDownEditDropDownButton childToArrange = this.DropDownButton;
		NSize measure = childToArrange.DesiredSize;
		NPairBox child = (NPairBox)this.GetChild(NAutoCompleteBox.PairBoxChild);
		if (this.DropDownButtonPosition == ENDropDownEditButtonPosition.Right){
			// Example: with ca 200 wide and a button 20 wide, the button sits at X = ca.Right - 20
			// at full height and the pair box becomes 20 narrower. If ca is no wider than the
			// button, the button fills ca and the pair box gets zero width.
			if (ca.Width > measure.Width){
				childToArrange.ArrangeSlot = new NRectangle(ca.Right - measure.Width, ca.Y, measure.Width, ca.Height);
				child.ArrangeSlot = new NRectangle(child.ArrangeSlot.X, child.ArrangeSlot.Y, child.ArrangeSlot.Width - childToArrange.ArrangeSlot.Width, child.ArrangeSlot.Height);
				return;
			}
			childToArrange.ArrangeSlot = ca;
			child.ArrangeSlot = new NRectangle(child.ArrangeSlot.X, child.ArrangeSlot.Y, 0, child.ArrangeSlot.Height);
			return;
		}
		// Below position: the same split is done on height. The button runs along the bottom edge
		// at full width, and the pair box loses the button's height.
		if (ca.Height > measure.Height){
			childToArrange.ArrangeSlot = new NRectangle(ca.X, ca.Bottom - measure.Height, ca.Width, measure.Height);
			child.ArrangeSlot = new NRectangle(child.ArrangeSlot.X, child.ArrangeSlot.Y, child.ArrangeSlot.Width, child.ArrangeSlot.Height - childToArrange.ArrangeSlot.Height);
			return;
		}
		// When ca is too short for both, the button takes all of ca and the pair box collapses to
		// zero width.
		childToArrange.ArrangeSlot = ca;
		child.ArrangeSlot = new NRectangle(childToArrange.ArrangeSlot.Width + child.ArrangeSlot.X, child.ArrangeSlot.Y, 0, child.ArrangeSlot.Height);
	}

	public override void AccumulateDisplayChildren(NDisplayVisitor visitor, NList<NVisual> list){
		base.AccumulateDisplayChildren(visitor, list);
		// Appends the button to the visuals the base collected, so the button is displayed
		// together with the box.
		list.Add(this.DropDownButton);
	}

	protected override NSize MeasureContent(bool defaultMeasure){
		NSize measure = base.MeasureContent(defaultMeasure);
		NSize size = this.DropDownButton.GetMeasure(defaultMeasure);
		if (this.DropDownButtonPosition == ENDropDownEditButtonPosition.Right){
			// Right: the widths add and the height is the taller of the two, so content 100x20
			// with a button 18x22 gives 118x22.
			measure.Width += size.Width;
			measure.Height = Math.Max(measure.Height, size.Height);
			return measure;
		}
		// Below: the width is the wider of the two and the heights add, so the same sizes give
		// 100x42.
		measure.Width = Math.Max(measure.Width, size.Width);
		measure.Height += size.Height;
		return measure;
	}

	protected override void OnPaintBackground(NPaintVisitor visitor){
		base.OnPaintBackground(visitor);
		if (!this.Required)
		{
			return;
		}
		NRectangle borderEdge = this.GetBorderEdge();
		// The strip starts at X 1, sits inside the top and bottom borders, and is RequiredWidth
		// minus the left border wide. A border edge at Y 0 with height 30 and borders of 1 gives
		// (1, 1, 14, 28).
		NRectangle arg = new NRectangle(1, borderEdge.Y + this.BorderThickness.Top, CAutoCompleteComboBox.RequiredWidth - this.BorderThickness.Left, borderEdge.Height - this.BorderThickness.Top - this.BorderThickness.Bottom);
		visitor.SetFill(this.RequiredBackgroundFill);
		visitor.PaintRectangle(arg);
		// The symbol is painted into the strip; a null symbol leaves only the fill.
		this.RequiredSymbol?.Paint(visitor, arg);
	}
}
