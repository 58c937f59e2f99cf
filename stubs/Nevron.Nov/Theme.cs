// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): themes, their rules, styles, selectors,
// skins and the theme's colour, font and skin tables. Plain data: a theme keeps the rules its Create*
// methods build (when it is applied); nothing is matched against widgets or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;

namespace Nevron.Nov.UI
{
    /// <summary>One condition of a selector, as text ("UserClass Active", "ChildOf"…).</summary>
    public class NSelectorBuilder
    {
        readonly List<string> conditions = new List<string>();

        public NSelectorBuilder Type(NSchema schema) => Add("Type " + schema.DomType.Name);
        public NSelectorBuilder UserClass(string userClass) => Add("UserClass " + userClass);
        public NSelectorBuilder ChildOf() => Add("ChildOf");
        public NSelectorBuilder DescendantOf() => Add("DescendantOf");
        public NSelectorBuilder FirstChild() => Add("FirstChild");
        public NSelectorBuilder LastChild() => Add("LastChild");
        public NSelectorBuilder NthChild(int a, int b) => Add("NthChild " + a + "n+" + b);
        public NSelectorBuilder ValueEquals(NProperty property, object value) => Add("ValueEquals " + property.Name + "=" + value);

        NSelectorBuilder Add(string condition)
        {
            conditions.Add(condition);
            return this;
        }

        public override string ToString() => string.Join(" ", conditions);
    }

    /// <summary>A part of a rule's selector: a context (ancestor conditions) or a state (own conditions).</summary>
    public abstract class NThemeSelectorPart
    {
        protected NThemeSelectorPart(string conditions)
        {
            Conditions = conditions;
        }

        public string Conditions { get; }

    }

    public class NThemingContext : NThemeSelectorPart
    {
        public NThemingContext(string conditions) : base(conditions) { }
    }

    public class NThemingState : NThemeSelectorPart
    {
        public NThemingState(string conditions) : base(conditions) { }
    }

    /// <summary>Property values of a style; "important" values win over inherited ones.</summary>
    public class NThemeStyle
    {
        readonly Dictionary<NProperty, KeyValuePair<object, bool>> values = new Dictionary<NProperty, KeyValuePair<object, bool>>();

        public void Set(NProperty property, object value, bool overrideInherit = false) =>
            values[property] = new KeyValuePair<object, bool>(value, overrideInherit);

    }

    /// <summary>A style that applies to the nodes of a schema that match all the selector parts.</summary>
    public class NThemeRule : NThemeStyle
    {
        public NThemeRule(NSchema schema, NThemeSelectorPart[] parts)
        {
            Schema = schema;
            Parts = parts ?? new NThemeSelectorPart[0];
        }

        public NSchema Schema { get; }
        public NThemeSelectorPart[] Parts { get; }
        public NThemeSelector ThemeSelector => new NThemeSelector(Parts);

        internal bool Matches(NSchema schema, NThemeSelectorPart[] parts) => Schema == schema && Parts.SequenceEqual(parts ?? new NThemeSelectorPart[0]);
    }

    public class NThemeSelector
    {
        public NThemeSelector(NThemeSelectorPart[] parts)
        {
            BasicParts = parts;
        }

        public NThemeSelectorPart[] BasicParts { get; }
    }

    /// <summary>The rules of one schema, reached per state and context.</summary>
    public class NThemeSkin : NThemeStyle
    {
        readonly NUITheme theme;

        internal NThemeSkin(NUITheme theme, NSchema schema)
        {
            this.theme = theme;
            Schema = schema;
        }

        public NSchema Schema { get; }

        public NThemeStyle GetStyle(params NThemeSelectorPart[] parts) => theme.GetRule(Schema, parts);
    }

    /// <summary>The look of one state of a skinned part (colours, fill, margins, symbol).</summary>
    public class NColorSkinState
    {
        public NColorSkinState() { }

        public NColorSkinState(NColor backgroundColor)
        {
            BackgroundFill = new NColorFill(backgroundColor);
        }

        public NFill BackgroundFill { get; set; }
        public NColor TextColor { get; set; }
        public NMargins BorderThickness { get; set; }
        public NMargins Margins { get; set; }
        public NMargins Padding { get; set; }
        public NBorder Border { get; set; }
        public NSymbol Symbol { get; set; }
        public double InnerCornerRadius { get; set; }
        public double OuterCornerRadius { get; set; }

        public void SetBorderFill(NFill fill) => Border = NBorder.CreateFilledBorder(fill);
    }

    /// <summary>A skin with a fixed number of states, each an NColorSkinState.</summary>
    public class NColorSkin
    {
        readonly NColorSkinState[] states;

        public NColorSkin(int stateCount, NMargins margins)
        {
            states = new NColorSkinState[stateCount];
            for (int i = 0; i < stateCount; i++) states[i] = new NColorSkinState();
            Margins = margins;
        }

        public NMargins Margins { get; set; }

        public NColorSkinState GetState(int index) => states[index];

        public void SetState(int index, NColorSkinState state) => states[index] = state;
    }

    public class NThemeColors
    {
        public NColor Control { get; set; } = NColor.White;
        public NColor ControlDark { get; set; } = NColor.DarkGray;
        public NColor ControlText { get; set; } = NColor.Black;
        public NColor GrayText { get; set; } = NColor.Gray;
    }

    public class NThemeFonts
    {
        public NFont Default { get; set; } = new NFont("Arial", 9);
    }

    /// <summary>The predefined skins of a theme (eight states each).</summary>
    public class NThemeSkins
    {
        public NColorSkin Button { get; set; } = new NColorSkin(8, NMargins.Zero);
        public NColorSkin Window { get; set; } = new NColorSkin(8, NMargins.Zero);
        public NColorSkin TitleBar { get; set; } = new NColorSkin(8, NMargins.Zero);
        public NColorSkin TitleBarButton { get; set; } = new NColorSkin(8, NMargins.Zero);
        public NColorSkin TitleBarCloseButton { get; set; } = new NColorSkin(8, NMargins.Zero);
        public NColorSkin UpDownIncreaseButtonGlyph { get; set; } = new NColorSkin(8, NMargins.Zero);
        public NColorSkin UpDownDecreaseButtonGlyph { get; set; } = new NColorSkin(8, NMargins.Zero);
    }

    public abstract class NTheme
    {
    }

    /// <summary>
    /// A theme of the UI widgets: its rules are built by the Create* methods, once, when the theme is
    /// applied. The states and contexts are the common selector parts the rules combine.
    /// </summary>
    public class NUITheme : NTheme
    {
        readonly List<NThemeRule> rules = new List<NThemeRule>();
        bool created;

        public NUITheme()
        {
            IsMouseOverState = CreateState(sb => sb.ValueEquals(NMouse.IsOverPropertyEx, true));
            IsPressedState = CreateState(sb => sb.ValueEquals(NButtonBase.IsPressedProperty, true));
            IsFocusedState = CreateState(sb => sb.ValueEquals(NKeyboard.IsFocusedPropertyEx, true));
            IsSelectedState = CreateState(sb => sb.UserClass("Selected"));
            DisabledState = CreateState(sb => sb.ValueEquals(NInputElement.EnabledProperty, false));
            EnabledState = CreateState(sb => sb.ValueEquals(NInputElement.EnabledProperty, true));
            NormalState = CreateState(sb => sb.ValueEquals(NMouse.IsOverPropertyEx, false));
            NormalLookState = CreateState(sb => sb.UserClass("NormalLook"));
            CheckedState = CreateState(sb => sb.ValueEquals(NToggleButtonBase.CheckedProperty, true));
            UncheckedState = CreateState(sb => sb.ValueEquals(NToggleButtonBase.CheckedProperty, false));
            CheckedAndIsMouseOverState = CreateState(sb =>
            {
                sb.ValueEquals(NToggleButtonBase.CheckedProperty, true);
                sb.ValueEquals(NMouse.IsOverPropertyEx, true);
            });
            ExpandedState = CreateState(sb => sb.ValueEquals(NTreeViewItem.ExpandedProperty, true));
            TreeViewCollapsedState = CreateState(sb => sb.ValueEquals(NTreeViewItem.ExpandedProperty, false));
            IsFirstChildState = CreateState(sb => sb.FirstChild());
            IsLastChildState = CreateState(sb => sb.LastChild());
            IsOnlyChildState = CreateState(sb =>
            {
                sb.FirstChild();
                sb.LastChild();
            });
            IsHighlightedState = CreateState(sb => sb.UserClass("Highlighted"));
            IsFromPrevMonthState = CreateState(sb => sb.UserClass("FromPrevMonth"));
            IsFromNextMonthState = CreateState(sb => sb.UserClass("FromNextMonth"));
            IsDecreaseButtonState = CreateState(sb => sb.UserClass("DecreaseButton"));
            IsBeginThumbState = CreateState(sb => sb.UserClass("BeginThumb"));
            IsEndThumbState = CreateState(sb => sb.UserClass("EndThumb"));
            InParentContext = CreateContext(sb => sb.ChildOf());
            InCheckBoxContext = CreateContext(sb => sb.Type(NCheckBox.NCheckBoxSchema));
            InListBoxItemContext = CreateContext(sb => sb.Type(NListBoxItem.NListBoxItemSchema));
            InPopupWindowContext = CreateContext(sb => sb.Type(NPopupWindow.NPopupWindowSchema));
            InScrollBarContext = CreateContext(sb => sb.Type(NScrollBar.NScrollBarSchema));
            InHorizontalScrollBarContext = CreateContext(sb => sb.Type(NHScrollBar.NHScrollBarSchema));
            InVerticalScrollBarContext = CreateContext(sb => sb.Type(NVScrollBar.NVScrollBarSchema));
            InTitleBarContext = CreateContext(sb => sb.Type(NTitleBarHeader.NTitleBarHeaderSchema));
            InExpandableSectionContext = CreateContext(sb =>
            {
                sb.DescendantOf();
                sb.Type(NExpandableSectionHeader.NExpandableSectionHeaderSchema);
            });
            InExpandableSectionHeaderContext = CreateContext(sb => sb.Type(NExpandableSectionHeader.NExpandableSectionHeaderSchema));
            IsTodayCellInHighlightTodayCalendarContext = CreateContext(sb => sb.UserClass("Today"));
        }

        public NThemeColors Colors { get; } = new NThemeColors();
        public NThemeFonts Fonts { get; } = new NThemeFonts();
        public NThemeSkins Skins { get; } = new NThemeSkins();

        protected NThemingState IsMouseOverState { get; }
        protected NThemingState IsPressedState { get; }
        protected NThemingState IsFocusedState { get; }
        protected NThemingState IsSelectedState { get; }
        protected NThemingState DisabledState { get; }
        protected NThemingState EnabledState { get; }
        protected NThemingState NormalState { get; }
        protected NThemingState NormalLookState { get; }
        protected NThemingState CheckedState { get; }
        protected NThemingState UncheckedState { get; }
        protected NThemingState CheckedAndIsMouseOverState { get; }
        protected NThemingState ExpandedState { get; }
        protected NThemingState TreeViewCollapsedState { get; }
        protected NThemingState IsFirstChildState { get; }
        protected NThemingState IsLastChildState { get; }
        protected NThemingState IsOnlyChildState { get; }
        protected NThemingState IsHighlightedState { get; }
        protected NThemingState IsFromPrevMonthState { get; }
        protected NThemingState IsFromNextMonthState { get; }
        protected NThemingState IsDecreaseButtonState { get; }
        protected NThemingState IsBeginThumbState { get; }
        protected NThemingState IsEndThumbState { get; }
        protected NThemingContext InParentContext { get; }
        protected NThemingContext InCheckBoxContext { get; }
        protected NThemingContext InListBoxItemContext { get; }
        protected NThemingContext InPopupWindowContext { get; }
        protected NThemingContext InScrollBarContext { get; }
        protected NThemingContext InHorizontalScrollBarContext { get; }
        protected NThemingContext InVerticalScrollBarContext { get; }
        protected NThemingContext InTitleBarContext { get; }
        protected NThemingContext InExpandableSectionContext { get; }
        protected NThemingContext InExpandableSectionHeaderContext { get; }
        protected NThemingContext IsTodayCellInHighlightTodayCalendarContext { get; }

        /// <summary>Builds the rules once.</summary>
        public void EnsureCreated()
        {
            if (created) return;
            created = true;
            CreateTheme();
        }

        protected NThemingContext CreateContext(Action<NSelectorBuilder> build)
        {
            var builder = new NSelectorBuilder();
            build(builder);
            return new NThemingContext(builder.ToString());
        }

        protected NThemingContext CreateChildOfTypeContext(NSchema schema) => CreateContext(sb =>
        {
            sb.ChildOf();
            sb.Type(schema);
        });

        protected NThemingState CreateState(Action<NSelectorBuilder> build)
        {
            var builder = new NSelectorBuilder();
            build(builder);
            return new NThemingState(builder.ToString());
        }

        /// <summary>The rule for the schema and selector parts, made on first request.</summary>
        public NThemeRule GetRule(NSchema schema, params NThemeSelectorPart[] parts)
        {
            var rule = rules.FirstOrDefault(r => r.Matches(schema, parts));
            if (rule == null)
            {
                rule = new NThemeRule(schema, parts);
                rules.Add(rule);
            }
            return rule;
        }

        public NThemeSkin GetSkin(NSchema schema) => new NThemeSkin(this, schema);

        protected virtual void CreateTheme()
        {
            CreateWidgetStyles();
            CreatePanelStyles();
            CreateButtonStyles();
            CreateTextBoxStyles();
            CreateUpDownStyles();
            CreateScrollBarStyles();
            CreateSplitterStyles();
            CreateProgressBarStyles();
            CreateWindowStyles();
            CreateCalendarStyles();
        }

        protected virtual void CreateWidgetStyles()
        {
            var rule = GetRule(NWidget.NWidgetSchema);
            rule.Set(NBoxElement.FontProperty, Fonts.Default);
            TextFill(rule, Colors.ControlText);
        }

        protected virtual void CreatePanelStyles() => Background(GetRule(NPanel.NPanelSchema), Colors.Control);

        protected virtual void CreateButtonStyles()
        {
            var rule = GetRule(NButton.NButtonSchema);
            Background(rule, Colors.Control);
            DefaultPadding(rule);
            Border(rule, Colors.ControlDark);
        }

        protected virtual void CreateTextBoxStyles() => ControlBackground(GetRule(NTextBox.NTextBoxSchema));

        protected virtual void CreateUpDownStyles() => ControlBackground(GetRule(NUpDown.NUpDownSchema));

        protected virtual void CreateScrollBarStyles() => Background(GetRule(NScrollBar.NScrollBarSchema), Colors.Control);

        protected virtual void CreateSplitterStyles() => Background(GetRule(NSplitterThumb.NSplitterThumbSchema), Colors.ControlDark);

        protected virtual void CreateProgressBarStyles() => Background(GetRule(NProgressBar.NProgressBarSchema), Colors.Control);

        protected virtual void CreateWindowStyles() => Background(GetRule(NWindow.NWindowSchema), Colors.Control);

        protected virtual void CreateCalendarStyles() => ControlBackground(GetRule(NCalendar.NCalendarSchema));

        protected NFont CreateDefaultFont(double size, ENFontStyle style = ENFontStyle.Regular) => new NFont(Fonts.Default.Name, size, style);

        protected NBorder CreateFilledBorder(NColor color) => NBorder.CreateFilledBorder(color);

        protected void Background(NThemeStyle style, NColor color) => style.Set(NBoxElement.BackgroundFillProperty, new NColorFill(color));
        protected void Background(NThemeStyle style, NFill fill) => style.Set(NBoxElement.BackgroundFillProperty, fill);
        protected void ControlBackground(NThemeStyle style) => Background(style, Colors.Control);
        protected void TextFill(NThemeStyle style, NColor color) => style.Set(NBoxElement.TextFillProperty, new NColorFill(color));
        protected void GrayTextFill(NThemeStyle style) => TextFill(style, Colors.GrayText);
        protected void Padding(NThemeStyle style, NMargins padding) => style.Set(NBoxElement.PaddingProperty, padding);
        protected void DefaultPadding(NThemeStyle style) => Padding(style, new NMargins(3));
        protected void ClearPadding(NThemeStyle style) => Padding(style, NMargins.Zero);
        protected void Margins(NThemeStyle style, NMargins margins) => style.Set(NBoxElement.MarginsProperty, margins);
        protected void ClearMargins(NThemeStyle style) => Margins(style, NMargins.Zero);
        protected void BorderThickness(NThemeStyle style, NMargins thickness) => style.Set(NBoxElement.BorderThicknessProperty, thickness);
        protected void Border(NThemeStyle style, NBorder border) => style.Set(NBoxElement.BorderProperty, border);
        protected void Border(NThemeStyle style, NColor color) => Border(style, NBorder.CreateFilledBorder(color));

        protected void ThinControlDarkBorder(NThemeStyle style)
        {
            Border(style, Colors.ControlDark);
            BorderThickness(style, new NMargins(1));
        }

        protected void ClearBorderAndBorderThickness(NThemeStyle style)
        {
            style.Set(NBoxElement.BorderProperty, null);
            BorderThickness(style, NMargins.Zero);
        }

        protected void ClearBorderAndBackground(NThemeStyle style)
        {
            style.Set(NBoxElement.BorderProperty, null);
            style.Set(NBoxElement.BackgroundFillProperty, null);
        }

        protected void PreferredSize(NThemeStyle style, double width, double height)
        {
            PreferredWidth(style, width);
            PreferredHeight(style, height);
        }

        protected void PreferredWidth(NThemeStyle style, double width) => style.Set(NBoxElement.PreferredWidthProperty, width);
        protected void PreferredHeight(NThemeStyle style, double height) => style.Set(NBoxElement.PreferredHeightProperty, height);
        protected void HorizontalPlacementCenter(NThemeStyle style) => style.Set(NBoxElement.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
        protected void HorizontalPlacementLeft(NThemeStyle style) => style.Set(NBoxElement.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
        protected void VerticalPlacementCenter(NThemeStyle style) => style.Set(NBoxElement.VerticalPlacementProperty, ENVerticalPlacement.Center);
    }

    public class NWindows8Theme : NUITheme
    {
        public NWindows8Theme()
        {
            // Only the control colour and the default font differ from the base theme here, and
            // CreateTheme is not overridden, so this theme builds exactly the same rules as
            // NUITheme; the library's Windows 8 theme builds its own full set of widget skins and
            // rules.
            Colors.Control = new NColor(240, 240, 240);
            Fonts.Default = new NFont("Segoe UI", 9);
        }

        /// <summary>Indexes of the states in the predefined skins.</summary>
        protected static class SkinStates
        {
            public const int Normal = 0;
            public const int MouseOver = 1;
            public const int Pressed = 2;
            public const int Disabled = 3;
            public const int Focused = 4;
        }
    }
}
