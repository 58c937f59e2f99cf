/*
 * Builds this theme's look for windows, title bars, tooltips, footers and the custom report
 * screen, and supplies the small style helpers those builders and other parts of the partial class
 * use. CreateWindowStyles installs its own title bar and window skins, recolours the title bar
 * buttons, runs the base window styles, and then adds rules on top. Each rule is fetched with
 * GetRule from a schema plus any states and contexts, and then has properties set on it. The
 * context and state factories wrap the base CreateContext and CreateState builders. The font,
 * size, border and symbol helpers each write one or a few values into a style, passing along an
 * optional important flag.
 */
using System;
using System.IO;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov;
using Nevron.Nov.Data;
using Renvenor.Entrapass.Web.UI.Controls;
using System.Runtime.CompilerServices;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {

        #region Overridden Methods
        /// <summary>
        /// Replaces the title bar and window skins, then edits the title bar button and close
        /// button skins in place. These steps touch Skins.TitleBarButton and
        /// Skins.TitleBarCloseButton without creating them, so those skins must already exist when
        /// this runs.
        /// </summary>
        protected override void CreateWindowStyles()
        {
            #region titlebar
            {
                // Factory for a dark title bar state with control-coloured text and no border. It
                // is called once for each state that needs its own object.
                Func<NColorSkinState> skinState = () =>
                {
                    var state = new NColorSkinState(NColor.FromRGB(49, 49, 49));
                    state.TextColor = Colors.Control;
                    state.BorderThickness = new NMargins(0);
                    return state;
                };

                // Eight skin states. States 0 to 2 each get a new state from the factory. States
                // 3, 4 and 7 are given whatever GetState(0) and GetState(3) return, 5 is given
                // state 1's object and 6 is given state 2's, so every slot ends up with the same
                // dark look.
                NColorSkin skin = new NColorSkin(8, NMargins.Zero);
                skin.SetState(0, skinState());
                skin.SetState(1, skinState());
                skin.SetState(2, skinState());
                skin.SetState(3, skin.GetState(0));
                skin.SetState(4, skin.GetState(0));
                skin.SetState(5, skin.GetState(1));
                skin.SetState(6, skin.GetState(2));
                skin.SetState(7, skin.GetState(3));

                Skins.TitleBar = skin;
            }

            {
                // The same delegate is applied to every one of the eight button states, giving
                // each a green fill and zero margins.
                Action<NColorSkinState> setState = delegate(NColorSkinState state)
                {
                    state.BackgroundFill = new NColorFill(NColor.Green);
                    state.Margins = new NMargins(0);
                };

                // The loop bound 8 matches the state count used for the other skins here. Each
                // state is cast to NColorSkinState, so the cast would throw if the button skin
                // held a different state type.
                for (int skinPart = 0; skinPart < 8; skinPart++)
                {
                    setState((NColorSkinState)Skins.TitleBarButton.GetState(skinPart));
                }
            }

            {
                // Close button states get a red fill instead of green, with the same zero margins.
                Action<NColorSkinState> setState = delegate(NColorSkinState state)
                {
                    state.BackgroundFill = new NColorFill(NColor.Red);
                    state.Margins = new NMargins(0);
                };

                for (int skinPart = 0; skinPart < 8; skinPart++)
                {
                    setState((NColorSkinState)Skins.TitleBarCloseButton.GetState(skinPart));
                }
            }
            #endregion

            #region window
            {
                Func<NColorSkinState> skinState = () =>
                {
                    var state = new NColorSkinState(Colors.Control);
                    state.BorderThickness = new NMargins(0);
                    return state;
                };

                // Only states 0 to 4 are assigned here. States 1 to 4 take state 0's object, and
                // states 5 to 7 keep whatever the NColorSkin constructor gave them.
                NColorSkin skin = new NColorSkin(8, NMargins.Zero);
                skin.SetState(0, skinState());
                skin.SetState(1, skin.GetState(0));
                skin.SetState(2, skin.GetState(0));
                skin.SetState(3, skin.GetState(0));
                skin.SetState(4, skin.GetState(0));
                Skins.Window = skin;
            }
            #endregion

            #region combo

            // The base window styles run after the custom skins are assigned to Skins. The header
            // text rule below is created after this call.
            base.CreateWindowStyles();

            // Sets control-coloured text on title bar headers inside a title bar. The trailing
            // true is the important flag.
            GetRule(NTitleBarHeader.NTitleBarHeaderSchema, InTitleBarContext)
                .Set(NBoxElement.TextFillProperty, new NColorFill(Colors.Control), true);

            #endregion

            #region footer
            {
                NColor footerColor = NColor.FromRGB(0xee, 0xee, 0xee);
                // Matches widgets in the footer state that sit anywhere below a window, giving
                // them a light grey background and padding of 10 converted with Px2Dip.
                NThemeRule rule = GetRule(NWidget.NWidgetSchema, this.FooterState,
                    CreateDescendantOfTypeContext(NWindow.NWindowSchema));
                this.Background(rule, footerColor);
                this.Padding(rule, new NMargins(10.Px2Dip()));
            }
            #endregion
            
        }
        #endregion

        #region Methods
        #region tooltip styles
        /// <summary>
        /// Styles tooltip windows and labels that carry the ToolTipLabel user class with the same
        /// dark background, white text and no border. Only the window gets the 18-unit padding, and
        /// the label's padding is zeroed.
        /// </summary>
        void ToolTipStyles()
        {
            {
                NThemeRule rule = GetRule(NTooltipWindow.NTooltipWindowSchema);
                Background(rule, NColor.FromRGB(50, 50, 51));
                Padding(rule, new NMargins(18));
                TextFill(rule, NColor.White);
                BorderThickness(rule, NMargins.Zero);
            }

            {
                NThemeRule rule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("ToolTipLabel"));
                Background(rule, NColor.FromRGB(50, 50, 51));
                Padding(rule, NMargins.Zero);
                TextFill(rule, NColor.White);
                BorderThickness(rule, NMargins.Zero);
            }
        }
        #endregion

        #region general styles
        /// <summary>
        /// Each symbol helper creates a symbol of a fixed size in the given colour and stores it
        /// under the property passed in, so one helper can serve any symbol-valued property. The
        /// arrowhead down is 8 wide and 6 high, with 2 units of padding at top and bottom.
        /// </summary>
        public void ArrowheadDownSymbol(NThemeStyle style, NProperty symbolProperty, NColor color)
        {
            var symbol = NSymbol.Create(ENSymbolShape.ArrowheadDown, new NSize(8, 6), color);
            symbol.Padding = new NMargins(0, 2, 0, 2);
            style.Set(symbolProperty, symbol);
        }
      
        /// <summary>
        /// An 8 by 8 rectangle with 2 units of padding on every side.
        /// </summary>
        public void RectangleSymbol(NThemeStyle style, NProperty symbolProperty, NColor color)
        {
            var symbol = NSymbol.Create(ENSymbolShape.Rectangle, new NSize(8, 8), color);
            symbol.Padding = new NMargins(2);
            style.Set(symbolProperty, symbol);
        }

        /// <summary>
        /// Same as the down arrowhead with width and height swapped to 6 by 8.
        /// </summary>
        public void ArrowheadRightSymbol(NThemeStyle style, NProperty symbolProperty, NColor color)
        {
            var symbol = NSymbol.Create(ENSymbolShape.ArrowheadRight, new NSize(6, 8), color);
            symbol.Padding = new NMargins(0, 2, 0, 2);
            style.Set(symbolProperty, symbol);
        }

        /// <summary>
        /// Fill and stroke both use the given colour. Unlike the other symbol helpers here, this
        /// one passes the important flag through to the style.
        /// </summary>
        public void CalendarSymbol(NThemeStyle style, NProperty symbolProperty, NColor color, bool important = false)
        {
            var symbol = CSymbol.Create(CSymbolShape.Calendar, new NSize(15, 17),
                new NColorFill(color), new NStroke(color));
            symbol.Padding = new NMargins(0, 2, 0, 2);
            style.Set(symbolProperty, symbol, important);
        }

        /// <summary>
        /// The check mark is square, with both sides equal to NormalFontSize, so it scales with the
        /// theme's normal text size and has no padding.
        /// </summary>
        public void CheckSymbol(NThemeStyle style, NProperty symbolProperty, NColor color)
        {
            var symbol = NSymbol.Create(ENSymbolShape.Check, new NSize(NormalFontSize, NormalFontSize), color);
            style.Set(symbolProperty, symbol);
        }
        #endregion

        #region methods to change the style look offset

        /// <summary>
        /// Creates a context that matches when an ancestor at any depth has the given schema. The
        /// next method differs only in matching a user class instead.
        /// </summary>
        protected NThemingContext CreateDescendantOfTypeContext(NSchema schema)
        {
            return base.CreateContext(sb =>
            {
                sb.DescendantOf();
                sb.Type(schema);
            });
        }

        protected NThemingContext CreateDescendantOfUserClassContext(string userClass)
        {
            return base.CreateContext(sb =>
            {
                sb.DescendantOf();
                sb.UserClass(userClass);
            });
        }

        /// <summary>
        /// Matches only when the direct parent carries the user class, not any deeper ancestor.
        /// </summary>
        protected NThemingContext CreateChildOfUserClassContext(string userClass)
        {
            return base.CreateContext(sb =>
            {
                sb.ChildOf();
                sb.UserClass(userClass);
            });
        }

        protected NThemingContext CreateUserClassContext(string userClass)
        {
            return base.CreateContext(sb =>
            {
                sb.UserClass(userClass);
            });
        }

        /// <summary>
        /// Builds a state condition, not a context, so the result goes in the state slot of
        /// GetRule.
        /// </summary>
        protected NThemingState CreateUserClassState(string userClass)
        {
            return base.CreateState(sb =>
            {
                sb.UserClass(userClass);
            });
        }

        /// <summary>
        /// Chooses the font face from the current UI culture. A name starting with zh in any case,
        /// such as zh-CN or ZH-tw, gets one family, and any other culture, such as en-US, gets the
        /// semibold family. Size and style pass through unchanged.
        /// </summary>
        protected NFont CreateDefaultSemiBoldFont(double fontSize = 12, ENFontStyle fontStyle = ENFontStyle.Regular)
        {
            if (System.Globalization.CultureInfo.CurrentUICulture.Name.StartsWith("zh", StringComparison.InvariantCultureIgnoreCase))
                return new NFont("Noto Sans", fontSize, fontStyle);
            return new NFont("Source Sans Pro Semibold", fontSize, fontStyle);
        }

        /// <summary>
        /// Returns the same semibold face, only defaulting the style to Bold, so bold text keeps
        /// the same culture-based font choice.
        /// </summary>
        protected NFont CreateDefaultBoldFont(double fontSize = 12, 
            ENFontStyle fontStyle = ENFontStyle.Bold)
        {
            return CreateDefaultSemiBoldFont(fontSize, fontStyle);
        }

        /// <summary>
        /// Wraps CreateDefaultFont, which is not defined here, and stores the result as the font
        /// property.
        /// </summary>
        protected void DefaultFont(NThemeStyle style, double fontSize = 12, ENFontStyle fontStyle = ENFontStyle.Regular, 
            bool important = false)
        {
            style.Set(NBoxElement.FontProperty, CreateDefaultFont(fontSize, fontStyle), important);
        }

        protected void DefaultSemiBoldFont(NThemeStyle style, double size = 12,
            ENFontStyle fontStyle = ENFontStyle.Regular, bool important = false)
        {
            style.Set(NBoxElement.FontProperty, CreateDefaultSemiBoldFont(size, fontStyle), important);
        }

        /// <summary>
        /// Sets the same semibold face as DefaultSemiBoldFont but defaults the style to Bold.
        /// </summary>
        protected void DefaultBoldFont(NThemeStyle style, double size = 12,
            ENFontStyle fontStyle = ENFontStyle.Bold, bool important = false)
        {
            style.Set(NBoxElement.FontProperty, CreateDefaultSemiBoldFont(size, fontStyle), important);
        }

        /// <summary>
        /// Icon glyphs come from a dedicated icon font with a default size of 16, larger than the
        /// text default of 12.
        /// </summary>
        protected void DefaultIconsFont(NThemeStyle style, double size = 16,
            ENFontStyle fontStyle = ENFontStyle.Regular, bool important = false)
        {
            style.Set(NBoxElement.FontProperty, CreateDefaultIconsFont(size, fontStyle), important);
        }

        protected NFont CreateDefaultIconsFont(double fontSize = 16, ENFontStyle fontStyle = ENFontStyle.Regular)
        {
            return new NFont("icomoon", fontSize, fontStyle);
        }

        /// <summary>
        /// Sets both minimums with the same important flag, by way of the two single-axis helpers
        /// below.
        /// </summary>
        protected void MinimumSize(NThemeStyle style, double width, double height, bool important = false)
        {
            MinimumWidth(style, width, important);
            MinimumHeight(style, height, important);
        }

        protected void MinimumWidth(NThemeStyle style, double width, bool important = false)
        {
            style.Set(NBoxElement.MinWidthProperty, width, important);
        }

        protected void MinimumHeight(NThemeStyle style, double height, bool important = false)
        {
            style.Set(NBoxElement.MinHeightProperty, height, important);
        }

        protected void MaximumWidth(NThemeStyle style, double width, bool important = false)
        {
            style.Set(NBoxElement.MaxWidthProperty, width, important);
        }

        protected void MaximumHeight(NThemeStyle style, double height, bool important = false)
        {
            style.Set(NBoxElement.MaxHeightProperty, height, important);
        }

        /// <summary>
        /// Sets exact width and height with no important flag, unlike the minimum and maximum
        /// helpers.
        /// </summary>
        protected void Size(NThemeStyle style, double width, double height)
        {
            style.Set(NBoxElement.WidthProperty, width);
            style.Set(NBoxElement.HeightProperty, height);
        }

        /// <summary>
        /// A null colour falls back to transparent. The defaults give an inner radius of 6 and an
        /// outer radius of 5.
        /// </summary>
        protected void RoundedBorder(NThemeStyle style, NColor? color = null,
            double innerRadius = 6, double outerRadius = 5, bool important = false)
        {
            NBorderCorner corner = new NBorderCorner();
            corner.SetInnerRadiuses(innerRadius);
            corner.SetOuterRadiuses(outerRadius);

            // Create the border
            NBorder border = NBorder.CreateFilledBorder(color ?? NColor.Transparent);
            // Each of the eight corner slots is assigned its own deep clone, so no two corners
            // share one NBorderCorner instance.
            border.RightTopCorner = (NBorderCorner)corner.DeepClone();
            border.RightBottomCorner = (NBorderCorner)corner.DeepClone();
            border.BottomRightCorner = (NBorderCorner)corner.DeepClone();
            border.TopRightCorner = (NBorderCorner)corner.DeepClone();
            border.LeftTopCorner = (NBorderCorner)corner.DeepClone();
            border.LeftBottomCorner = (NBorderCorner)corner.DeepClone();
            border.TopLeftCorner = (NBorderCorner)corner.DeepClone();
            border.BottomLeftCorner = (NBorderCorner)corner.DeepClone();

            // Set it
            style.Set(NBoxElement.BorderProperty, border, important);
        }

        /// <summary>
        /// Wraps the colour in an NColorFill and defers to the overload below, so both overloads
        /// end in the same property set.
        /// </summary>
        protected void TextFill(NThemeStyle style, NColor color, bool important)
        {
            TextFill(style, new NColorFill(color), important);
        }

        protected void TextFill(NThemeStyle style, NColorFill color, bool important)
        {
            style.Set(NBoxElement.TextFillProperty, color, important);
        }

        /// <summary>
        /// These placement helpers set only one axis each, without the important flag.
        /// </summary>
        protected void HorizontalPlacementFit(NThemeStyle style)
        {
            style.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
        }

        protected void VerticalPlacementFit(NThemeStyle style)
        {
            style.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
        }

        protected void VerticalPlacementTop(NThemeStyle style)
        {
            style.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
        }
        #endregion
        #endregion


        #region create custom styles
        /// <summary>
        /// Virtual, so a derived theme can replace the custom report styling. It builds rules for
        /// the report list box, the main container and its first and last panels, the choose-report
        /// label, the scroll content and the right control panel.
        /// </summary>
        protected virtual void CreateCustomReportTheme()
        {
            #region CustomReportListBox
            // Built once and reused by every list box rule below, so they all apply only under a
            // direct child of a widget with the CustomReportListBox user class.
            NThemingContext customReportListBoxContext = CreateChildOfUserClassContext("CustomReportListBox");

            {
                // List items under the item collection get a one-unit bottom border in light grey
                // that acts as a separator. Both values are marked important.
                NThemeRule rule = this.GetRule(NListBoxItem.NListBoxItemSchema,
                base.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), 
                    customReportListBoxContext);
                rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LighterGrey), true);
                rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 0, 1), true);
            }

            {
                // The mouse-over state here applies to the list item, giving the whole row the
                // primary colour as its background.
                NThemeRule rule = this.GetRule(NListBoxItem.NListBoxItemSchema,
                    IsMouseOverState,
                    base.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema),
                    customReportListBoxContext);
                rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
            }

            {
                // Item labels use the primary colour for text by default. The important flag lets
                // this override other text fills. The 495 minimum width is the same value used for
                // the container panels below.
                NThemeRule rule = this.GetRule(NLabel.NLabelSchema,
                    base.CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema),
                    base.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema),
                    customReportListBoxContext);
                rule.Set(NBoxElement.PaddingProperty, new NMargins(22, 8));
                rule.Set(NBoxElement.MinWidthProperty, 495d);
                rule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary), true);
                DefaultFont(rule,  NormalFontSize, ENFontStyle.Regular, true);
            }

            {
                // The selected state sits on the list item condition, so text turns white for
                // labels inside a selected item.
                NThemeRule rule = this.GetRule(NLabel.NLabelSchema,
                    base.CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema),
                    IsSelectedState,
                    base.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema),
                    customReportListBoxContext);

                rule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);
            }

            {
                // Under the mouse the row background turns primary, so the label text switches to
                // white to stay readable on it.
                NThemeRule rule = this.GetRule(NLabel.NLabelSchema,
                    base.CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema),
                    IsMouseOverState,
                    base.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema),
                    customReportListBoxContext);

                rule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);
            }
            #endregion
            #region CustomReportMainContainer

            // The inner main container lays its panels out with large horizontal spacing. Its top
            // padding uses SmallFontSize, and its bottom padding is zero.
            NThemeRule customReportInnerMainContainerStackPanelRule = this.GetRule(NStackPanel.NStackPanelSchema,
                this.CreateUserClassContext("CustomReportInnerMainContainer"));

            customReportInnerMainContainerStackPanelRule
                .Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SystemLargeSpacing);
            customReportInnerMainContainerStackPanelRule.Set(NBoxElement.PaddingProperty, 
                new NMargins(SystemLargeSpacing, SmallFontSize, SystemLargeSpacing, 0));

            // IsFirstChildState with InParentContext targets the first stack panel directly inside
            // the container. It gets the 495 minimum width, 15 units of vertical spacing and a
            // white background.
            NThemeRule customReportInnerMainContainerStackPanelFirstChildRule = this.GetRule(NStackPanel.NStackPanelSchema, 
                this.IsFirstChildState, this.InParentContext,
                this.CreateUserClassContext("CustomReportInnerMainContainer"));

            customReportInnerMainContainerStackPanelFirstChildRule.Set(NBoxElement.MinWidthProperty, 495d);
            customReportInnerMainContainerStackPanelFirstChildRule
                .Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);
            customReportInnerMainContainerStackPanelFirstChildRule.Set(NBoxElement.BackgroundFillProperty, 
                new NColorFill(NColor.White));


            // The last panel gets the same minimum width and white background as the first, but no
            // spacing override.
            NThemeRule customReportInnerMainContainerStacPanelLasPanelRule = this.GetRule(NStackPanel.NStackPanelSchema,
                this.IsLastChildState, this.InParentContext,
                this.CreateUserClassContext("CustomReportInnerMainContainer"));

            customReportInnerMainContainerStacPanelLasPanelRule.Set(NBoxElement.MinWidthProperty, 495d);
            customReportInnerMainContainerStacPanelLasPanelRule.Set(NBoxElement.BackgroundFillProperty,
                new NColorFill(NColor.White));

            // Pads the CH2Label marked CustomReportChooseReportLabel only on its left and top,
            // using the large spacing value.
            NThemeRule customReportChooseReportLabelRule = this.GetRule(CH2Label.CH2LabelSchema, 
                this.CreateUserClassContext("CustomReportChooseReportLabel"));
            customReportChooseReportLabelRule.Set(NBoxElement.PaddingProperty, 
                new NMargins(SystemLargeSpacing, SystemLargeSpacing, 0, 0));
            #endregion
            #region CustomReportScrollContent  
            // The report scroll area has no padding and only a top border line, in light grey.
            NThemeRule customReportScrollContentRule = this.GetRule(NScrollContent.NScrollContentSchema,
                this.CreateUserClassContext("CustomReportScrollContent"));
            customReportScrollContentRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            this.Border(customReportScrollContentRule, ThemeColors.LighterGrey);
            this.BorderThickness(customReportScrollContentRule, new NMargins( 0, 1, 0, 0 ));
            #endregion
            #region  CustomReportRightControlPanel
            NThemeRule customReportRightControlPanelRule = this.GetRule(NStackPanel.NStackPanelSchema,
                this.CreateUserClassContext("CustomReportRightControlPanel"));
            // The vertical spacing between this panel's children is set to a negative value, -40.
            customReportRightControlPanelRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, -40d);
            
            #endregion
        }
        #endregion
    }
}
