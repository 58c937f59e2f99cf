/*
 * Builds a Windows 8–based visual theme for the web UI from a chosen palette, embedded fonts and
 * rules keyed by user class. The constructor picks the palette, installs TrueType fonts from
 * resources, creates the shared theming states and footer context, and sets default colors and a
 * default font that depends on the culture. CreateTheme runs the base theme and then a fixed
 * sequence of style methods that can read those states and the palette. The private helpers add
 * rules by fetching them with GetRule and filling them with Set, using shared sizes and palette
 * colors.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.TrueType;
using Nevron.Nov.UI;
using System;
using System.Globalization;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		#region Constructors

		/// <summary>
		/// A null primaryColor falls back to ThemeColors.DefaultBlue, so the theme always has a
		/// palette.
		/// </summary>
		public DefaultTheme2(NColor? primaryColor = null)
		{
			// Assigned first because later constructor lines, such as Colors.ControlDark, and the
			// style methods read shades from this palette.
			ThemeColors = new ThemeColors(primaryColor ?? ThemeColors.DefaultBlue);

			// The family names chosen for Fonts.Default at the end of the constructor, Source Sans
			// Pro and Noto Sans, correspond to the faces installed here, and icomoon is installed
			// alongside them.
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_icomoon_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_SourceSansPro_Regular_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_SourceSansPro_It_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_SourceSansPro_Semibold_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_SourceSansPro_SemiboldIt_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_SourceSansPro_Bold_ttf));

			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_NotoSans_Regular_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_NotoSans_Italic_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_NotoSans_SemiBold_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_NotoSans_SemiBoldItalic_ttf));
			NApplication.FontService.InstalledFontsMap.InstallFont(new NOTResourceInstalledFont(CResources.RFONT_NotoSans_Bold_ttf));

			// Each state matches elements that carry the given user class string. These properties
			// are get-only, so they can be assigned only here, and the style methods must reuse
			// these instances.
			ActiveState = CreateState(sb =>
			{
				sb.UserClass("Active");
			});
			CenterState = CreateState(sb =>
			{
				sb.UserClass("Center");
			});
			DarkState = CreateState(sb =>
			{
				sb.UserClass("Dark");
			});
			FooterState = CreateState(sb =>
			{
				sb.UserClass("Footer");
			});
			RightState = CreateState(sb =>
			{
				sb.UserClass("Right");
			});
			LabelState = CreateState(sb =>
			{
				sb.UserClass("Label");
			});
			LoginIconState = CreateState(sb =>
			{
				sb.UserClass("LoginIcon");
			});
			SeparatorState = CreateState(sb =>
			{
				sb.UserClass("Separator");
			});
			SeparatorTopState = CreateState(sb =>
			{
				sb.UserClass("SeparatorTop");
			});
			ItalicState = CreateState(sb =>
			{
				sb.UserClass("Italic");
			});
			// Unlike the states, this is a context built with CreateChildOfUserClassContext on the
			// "Footer" user class, so rules built with it are scoped through that helper rather
			// than by the element carrying the class itself.
			InFooterContext = CreateChildOfUserClassContext("Footer");
			SuccessState = CreateState(sb =>
			{
				sb.UserClass("Success");
			});
			WarningState = CreateState(sb =>
			{
				sb.UserClass("Warning");
			});
			ErrorState = CreateState(sb =>
			{
				sb.UserClass("Error");
			});
			HintState = CreateState(sb =>
			{
				sb.UserClass("Hint");
			});
			// The property names and the class strings differ: SmallFontState matches "Font10" and
			// NormalFontState matches "Font12", so markup must use these exact strings.
			SmallFontState = CreateState(sb =>
			{
				sb.UserClass("Font10");
			});
			NormalFontState = CreateState(sb =>
			{
				sb.UserClass("Font12");
			});

			Colors.Control = NColor.White;
			Colors.ControlDark = ThemeColors.DarkGrey;

			// The check is case-insensitive on the UI culture name. For example, "zh-CN" or
			// "zh-TW" selects "Noto Sans SemBd", while "fr-FR" selects "Source Sans Pro", both at
			// NormalFontSize.
			Fonts.Default = CultureInfo.CurrentUICulture.Name.StartsWith("zh", StringComparison.InvariantCultureIgnoreCase) ? new NFont("Noto Sans SemBd", NormalFontSize) : new NFont("Source Sans Pro", NormalFontSize);
		}

		#endregion

		#region Theming Properties

		/// <summary>
		/// Get-only and set once in the constructor, so the palette cannot change after
		/// construction.
		/// </summary>
		protected ThemeColors ThemeColors { get; }

		protected NThemingState ActiveState { get; }
		protected NThemingState CenterState { get; }
		protected NThemingState DarkState { get; }
		protected NThemingState FooterState { get; }

		protected NThemingState LabelState { get; }
		protected NThemingState LoginIconState { get; }
		protected NThemingState SeparatorState { get; }
		protected NThemingState SeparatorTopState { get; }
		protected NThemingState ItalicState { get; }
		protected NThemingState RightState { get; }

		protected NThemingState SuccessState { get; }
		protected NThemingState WarningState { get; }
		protected NThemingState ErrorState { get; }
		protected NThemingState HintState { get; }

		protected NThemingState NormalFontState { get; }
		protected NThemingState SmallFontState { get; }

		protected NThemingContext InFooterContext { get; }

		#endregion

		#region Protected

		/// <summary>
		/// Overridden with an empty body, so the base theme's panel styles are not created.
		/// </summary>
		protected override void CreatePanelStyles()
		{
			// do nothing
		}

		/// <summary>
		/// The base rules are created first, and then each custom style method runs in the order
		/// listed. Reordering them changes which method adds its rules to a schema first.
		/// </summary>
		protected override void CreateTheme()
		{
			base.CreateTheme();

			CreatePopupWindowStyles();
			CreateSeparatorStyles();
			CreateCTableStyles();
			CreateTableListStyles();
			ToolTipStyles();
			CreateWatchlistStyles();
			CreateOperatorBarStyles();
			CreateMainMenuTheme();
			CreateGridViewTheme();
			CreateControllerStyles();
			CreateEnrollmentStyles();
			CreateMainTabTheme();
			CreateAdditionalInfoTheme();
			CreateAutoCompleteTheme();
			CreateCalendarPickerTheme();
			CreateDeviceTheme();
			CreateDeviceComponentStyles();
			CreateDoorStyles();
			CreateErrorTheme();
			CreateHyerarchyTheme();
			CreateLoaderTheme();
			CreateNativeWindowStyles();
			CreatePaginationTheme();
			CreateQuickFilterTheme();
			CreateSwitchAccountTheme();
			CreateSwitchButtonTheme();
			CreateSystemTheme();
			CreateTenantListTheme();
			CreateWizardTheme();
			CreateNotificationTheme();
			CreateCameraTheme();
			CreateCardHolderTheme();
			CreateGenericErrorWindowTheme();
			CreateGenericOptionalDialogStyle();
			CreateCSelectionButtonGroupTheme();
			CreateOptionsTheme();
			CreateHardwareSetupTheme();
			CreateSiteStyles();
			CreateTabularControlTheme();
			CreateRelayTheme();
			CreateEnrollmentStyles();
			CreateOperationReportTheme();
			CreateNamingWindowStyles();
			CreateVideoTheme();
			CreatePlayBackTheme();
			CreateHomeTheme();
			CreateSliderStyles();
			CreateScheduleWindowTheme();
			CreateConfigurationScheduleTheme();
			CreateScheduleTheme();
			CreateAccessLevelTheme();
			CreateMapStyles();
			CreateCommonTheme();
			CreateLinkCardHolderTheme();
			CreateQuickReportTheme();
			CreateHolidayTheme();
			CreateCustomReportTheme();
			CreateEventTheme();
			CreateFullStatusStyles();
			CreateExpandCollapseTheme();
			CreateEditControlStyles();
			CreateOperatorTheme();
			CreatePhotoControlTheme();
			CreateActionSchedulerTheme();
			CreateHardwareConnectionViewTheme();
		}

		#endregion

		#region Private

		/// <summary>
		/// Lays out the information view. Sections are fixed at 230 wide and the combo box at 300,
		/// because each pair sets MinWidth and MaxWidth to the same value.
		/// </summary>
		private void CreateInformationControlStyles()
		{
			GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("InformationControl"))
				.Set(NStackPanel.HorizontalSpacingProperty, 50.0);

			var sectionRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("InformationSection"));
			sectionRule.Set(NStackPanel.MinWidthProperty, 230.0);
			sectionRule.Set(NStackPanel.MaxWidthProperty, 230.0);
			// SmallFontSize is reused here as a spacing value, so changing the small font size
			// also changes the gap between section rows.
			sectionRule.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

			var subSectionRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("InformationSubSection"));
			subSectionRule.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);
			// The 15-unit left margin indents sub-sections under their parent section.
			subSectionRule.Set(NStackPanel.MarginsProperty, new NMargins(15, 0, 0, 0));

			var comboBoxRule = GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("InformationComboBox"));
			comboBoxRule.Set(CComboBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			comboBoxRule.Set(CComboBox.MinWidthProperty, 300.0);
			comboBoxRule.Set(CComboBox.MaxWidthProperty, 300.0);

			GetRule(NLabel.NLabelSchema, CreateUserClassContext("InformationGreyLabel"))
				.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.LightGrey));

			var versionValueRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("InformationVersionValueLabel"));
			// Uses the DefaultFont helper to give the version value label an italic font at
			// NormalFontSize.
			DefaultFont(versionValueRule, NormalFontSize, ENFontStyle.Italic, false);

			GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("InformationPairBox"))
				.Set(NPairBox.SpacingProperty, 5.0, true);

			GetRule(NDockPanel.NDockPanelSchema, CreateUserClassContext("InformationDockPanel"))
				.Set(NDockPanel.MarginsProperty, new NMargins(SystemMediumSpacing, 0, 0, 0));

			var versionRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("InformationVersionLabel"));
			versionRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.LighterGrey));
			versionRule.Set(NLabel.MarginsProperty, new NMargins(0, 3, 0, 0));
		}

		/// <summary>
		/// A single thumbSize of 18 drives the axis height, the thumb disc size and the thumb
		/// corner radius, so changing it rescales the whole slider consistently.
		/// </summary>
		private void CreateSliderStyles()
		{
			const double thumbSize = 18;
			// The bar border is transparent with a radius of 3, so only the Grey background shows,
			// with rounded ends.
			var barBorder = NBorder.CreateFilledBorder(NColor.Transparent);
			barBorder.SetRadiuses(3);

			var barThumbBorder = NBorder.CreateFilledBorder(ThemeColors.LightestGrey);
			// A radius of thumbSize / 2, which is 9 for 18, makes the thumb border a full circle.
			barThumbBorder.SetRadiuses(thumbSize / 2);

			var sliderAxisRule = GetRule(NSliderAxis.NSliderAxisSchema);
			Border(sliderAxisRule, barBorder);
			BorderThickness(sliderAxisRule, NMargins.Zero);
			Background(sliderAxisRule, ThemeColors.Grey);
			// MinHeight and MaxHeight both equal 18, so the axis is exactly as tall as the thumb
			// disc.
			sliderAxisRule.Set(NSliderAxis.MinHeightProperty, thumbSize);
			sliderAxisRule.Set(NSliderAxis.MaxHeightProperty, thumbSize);

			var sliderThumbBaseRule = GetRule(NSliderThumbBase.NSliderThumbBaseSchema);
			sliderThumbBaseRule.Set(NSliderThumbBase.BorderProperty, barThumbBorder, true);
			// The thumb background is transparent, so the 18 by 18 white disc symbol set below is
			// what shows as the thumb.
			sliderThumbBaseRule.Set(NSliderThumbBase.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);
			sliderThumbBaseRule.Set(NSliderThumbBase.MarginsProperty, NMargins.Zero);
			sliderThumbBaseRule.Set(NSliderThumbBase.PaddingProperty, NMargins.Zero);
			sliderThumbBaseRule.Set(NSliderThumb.SymbolProperty, NSymbol.Create(ENSymbolShape.Disc, new NSize(thumbSize, thumbSize), NColor.White), true);

			// While pressed, the disc changes from white to LighterGrey at the same size.
			GetRule(NSliderThumbBase.NSliderThumbBaseSchema, IsPressedState)
				.Set(NSliderThumb.SymbolProperty, NSymbol.Create(ENSymbolShape.Disc, new NSize(thumbSize, thumbSize), ThemeColors.LighterGrey), true);

			// The part of the track before the thumb is filled DarkGrey, against the Grey
			// background of the rest of the axis.
			GetRule(CSlider.CSliderSchema).Set(CSlider.BeforeThumbBackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey));
		}
		#endregion
	}
}
