// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): labels, buttons, toggles, image and symbol
// boxes, text boxes. Plain: state is kept, and setting it raises the change events.
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;

namespace Nevron.Nov.UI
{
    public class NLabel : NWidget
    {
        public static readonly NSchema NLabelSchema = NSchema.Create(typeof(NLabel), NWidgetSchema);
        public static readonly NProperty TextProperty = NLabelSchema.AddSlot("Text", typeof(string), string.Empty);
        public static readonly NProperty TextAlignmentProperty = NLabelSchema.AddSlot("TextAlignment", typeof(ENContentAlignment), ENContentAlignment.MiddleLeft);
        public static readonly NProperty TextWrapModeProperty = NLabelSchema.AddSlot("TextWrapMode", typeof(ENTextWrapMode), ENTextWrapMode.NoWrap);

        static NLabel()
        {
            TextProperty.Changed = (node, data) => ((NLabel)node).TextChanged?.Invoke(new NValueChangeEventArgs(node, data));
        }

        public NLabel() { }

        public NLabel(string text)
        {
            Text = text;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ENContentAlignment TextAlignment { get => (ENContentAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }
        public ENTextWrapMode TextWrapMode { get => (ENTextWrapMode)GetValue(TextWrapModeProperty); set => SetValue(TextWrapModeProperty, value); }

        public event Function<NValueChangeEventArgs> TextChanged;

        /// <summary>An estimate: half the font size per character, one line high.</summary>
        protected override NSize MeasureContent(bool defaultMeasure) =>
            new NSize((Text?.Length ?? 0) * FontSize * 0.5, FontSize * 1.4);
    }

    public class NButtonBase : NContentHolder
    {
        public static readonly NSchema NButtonBaseSchema = NSchema.Create(typeof(NButtonBase), NContentHolderSchema);
        /// <summary>
        /// Nothing in this stub ever sets IsPressed, so it stays false, even during DoClick. In the
        /// library it is true while a pointer holds the button down.
        /// </summary>
        public static readonly NProperty IsPressedProperty = NButtonBaseSchema.AddSlot("IsPressed", typeof(bool), false);
        public static readonly NEvent ClickEvent = new NEvent("Click");

        public NButtonBase() { }

        public NButtonBase(object content) : base(content) { }

        public event Function<NEventArgs> Click;

        /// <summary>
        /// Raises Click as a click by code, whether or not the button is enabled (041's video header
        /// clicks its still disabled layout button to build the first layout).
        /// </summary>
        public void DoClick()
        {
            OnClick();
        }

        protected virtual void OnClick() => RaiseClick();

        protected void RaiseClick()
        {
            var args = new NEventArgs(this);
            Click?.Invoke(args);
            RaiseRoutedEvent(ClickEvent, args);
        }
    }

    public class NButton : NButtonBase
    {
        public static readonly NSchema NButtonSchema = NSchema.Create(typeof(NButton), NButtonBaseSchema);

        public NButton() { }

        public NButton(object content) : base(content) { }

        public ENWindowResult WindowResult { get; set; }

    }

    public class NSymbolButton : NButton
    {
        public static readonly NSchema NSymbolButtonSchema = NSchema.Create(typeof(NSymbolButton), NButtonSchema);
        public static readonly NProperty SpacingProperty = NSymbolButtonSchema.AddSlot("Spacing", typeof(double), 0.0);

        public NSymbolButton() { }

        public NSymbolButton(object content) : base(content) { }

        public ENSymbolContentRelation SymbolContentRelation { get; set; }

        public NSymbolButton(ENSymbolShape shape)
        {
            Symbol = NSymbol.Create(shape, new NSize(10, 10), NColor.Black);
        }

        public NSymbol Symbol { get; set; }
        public NSymbolBox SymbolBox { get; } = new NSymbolBox();
    }

    public class NToggleButtonBase : NButtonBase
    {
        public static readonly NSchema NToggleButtonBaseSchema = NSchema.Create(typeof(NToggleButtonBase), NButtonBaseSchema);
        public static readonly NProperty CheckedProperty = NToggleButtonBaseSchema.AddSlot("Checked", typeof(bool), false);

        static NToggleButtonBase()
        {
            CheckedProperty.Changed = (node, data) => ((NToggleButtonBase)node).OnCheckedChanged(data);
        }

        public NToggleButtonBase() { }

        public NToggleButtonBase(object content) : base(content) { }

        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }

        public event Function<NValueChangeEventArgs> CheckedChanged;

        protected virtual void OnCheckedChanged(NValueChangeData data) => CheckedChanged?.Invoke(new NValueChangeEventArgs(this, data));

        protected override void OnClick()
        {
            Checked = !Checked;
            RaiseClick();
        }
    }

    public class NToggleButton : NToggleButtonBase
    {
        public static readonly NSchema NToggleButtonSchema = NSchema.Create(typeof(NToggleButton), NToggleButtonBaseSchema);

        public NToggleButton() { }

    }

    public class NSymbolToggleButton : NToggleButton
    {
        public static readonly NSchema NSymbolToggleButtonSchema = NSchema.Create(typeof(NSymbolToggleButton), NToggleButtonSchema);
        public static readonly NProperty SpacingProperty = NSymbolToggleButtonSchema.AddSlot("Spacing", typeof(double), 0.0);

    }

    public class NCheckBox : NToggleButtonBase
    {
        public static readonly NSchema NCheckBoxSchema = NSchema.Create(typeof(NCheckBox), NToggleButtonBaseSchema);

        public NCheckBox() { }

        public NCheckBox(object content) : base(content) { }

        public NCheckBox(object content, bool isChecked) : base(content)
        {
            Checked = isChecked;
        }

    }

    public class NRadioButton : NToggleButtonBase
    {

        public NRadioButton() { }

        public NRadioButton(object content) : base(content) { }

        /// <summary>When set, a click toggles the button (else it only checks it).</summary>
        public bool ToggleCheckedOnClick { get; set; }

        protected override void OnClick()
        {
            Checked = !ToggleCheckedOnClick || !Checked;
            RaiseClick();
        }
    }

    /// <summary>A group of toggle buttons (found among its content's descendants) of which one is checked.</summary>
    public abstract class NToggleButtonGroupBase<T> : NContentHolder where T : NToggleButtonBase
    {
        public static readonly NSchema NToggleButtonGroupBaseSchema = NSchema.Create(typeof(NToggleButtonGroupBase<T>), NContentHolderSchema);
        public static readonly NProperty SelectedIndexProperty = NToggleButtonGroupBaseSchema.AddSlot("SelectedIndex", typeof(int), -1);

        bool updating;

        static NToggleButtonGroupBase()
        {
            SelectedIndexProperty.Changed = (node, data) => ((NToggleButtonGroupBase<T>)node).OnSelectedIndexChanged(data);
        }

        protected NToggleButtonGroupBase() { }

        protected NToggleButtonGroupBase(NWidget content) : base(content) { }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public System.Collections.Generic.List<T> Items
        {
            get
            {
                var result = new System.Collections.Generic.List<T>();
                if (Content != null)
                {
                    foreach (var node in Content.GetDescendants())
                    {
                        if (node is T button && !result.Contains(button)) result.Add(button);
                    }
                    if (Content is T self) result.Insert(0, self);
                }
                return result;
            }
        }

        public event Function<NValueChangeEventArgs> SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(NValueChangeData data)
        {
            if (!updating)
            {
                updating = true;
                var items = Items;
                for (int i = 0; i < items.Count; i++) items[i].Checked = i == SelectedIndex;
                updating = false;
            }
            SelectedIndexChanged?.Invoke(new NValueChangeEventArgs(this, data));
        }

        protected override void OnChildInserted(int index, NNode child)
        {
            base.OnChildInserted(index, child);
            HookButtons();
        }

        /// <summary>Checking one button of the group selects it.</summary>
        public void HookButtons()
        {
            foreach (var button in Items)
            {
                button.CheckedChanged -= Button_CheckedChanged;
                button.CheckedChanged += Button_CheckedChanged;
            }
        }

        void Button_CheckedChanged(NValueChangeEventArgs arg)
        {
            if (updating || !(bool)arg.NewValue) return;
            SelectedIndex = Items.IndexOf((T)arg.TargetNode);
        }
    }

    public class NRadioButtonGroup : NToggleButtonGroupBase<NRadioButton>
    {
        public static readonly NSchema NRadioButtonGroupSchema = NSchema.Create(typeof(NRadioButtonGroup), NToggleButtonGroupBaseSchema);

        public NRadioButtonGroup() { }

        public NRadioButtonGroup(NWidget content) : base(content) { }
    }

    public class NImageBoxBase : NWidget
    {
        public static readonly NSchema NImageBoxBaseSchema = NSchema.Create(typeof(NImageBoxBase), NWidgetSchema);
    }

    public class NImageBox : NImageBoxBase
    {
        public static readonly NSchema NImageBoxSchema = NSchema.Create(typeof(NImageBox), NImageBoxBaseSchema);
        public static readonly NProperty ImageProperty = NImageBoxSchema.AddSlot("Image", typeof(NImage), null);

        public NImageBox() { }

        public NImageBox(NImage image)
        {
            Image = image;
        }

        public NImage Image { get => (NImage)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
        public NTextureMapping ImageMapping { get; set; }
    }

    public abstract class NTextureMapping
    {
    }

    public class NFitAndAlignTextureMapping : NTextureMapping
    {
        public NFitAndAlignTextureMapping(ENHorizontalAlignment horizontalAlignment = ENHorizontalAlignment.Center, ENVerticalAlignment verticalAlignment = ENVerticalAlignment.Center)
        {
            HorizontalAlignment = horizontalAlignment;
            VerticalAlignment = verticalAlignment;
        }

        public ENHorizontalAlignment HorizontalAlignment { get; }
        public ENVerticalAlignment VerticalAlignment { get; }
    }

    public class NSymbolBox : NWidget
    {
        public static readonly NSchema NSymbolBoxSchema = NSchema.Create(typeof(NSymbolBox), NWidgetSchema);
        public static readonly NProperty SymbolProperty = NSymbolBoxSchema.AddSlot("Symbol", typeof(NSymbol), null);

        public NSymbolBox() { }

        public NSymbol Symbol { get => (NSymbol)GetValue(SymbolProperty); set => SetValue(SymbolProperty, value); }
    }

}
