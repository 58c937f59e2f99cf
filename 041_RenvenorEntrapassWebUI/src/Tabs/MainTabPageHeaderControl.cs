/*
 * Builds the header widget for a main tab and keeps it in step with a MainTabPageViewModel. A dock
 * panel holds a centred strip with one or two item titles, each with an icon, a title and a "*"
 * marker, plus a right-hand strip with split, undock and close buttons. The constructor creates
 * all widgets before binding view-model properties to them, because each binding targets a widget
 * field. Icon content changes run handlers that hide very small images. A nested converter
 * flattens the split direction to a horizontal flow for the title strip.
 */
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
  using Nevron.Nov.Dom;
  using Nevron.Nov.Graphics;

  public class MainTabPageHeaderControl : ControlBase
	{
		/// <summary>
		/// Bindings are attached to viewModel.FirstItem and viewModel.SecondItem as they are at
		/// construction; both properties are get-only with initializers, so those instances never
		/// change.
		/// </summary>
		private readonly MainTabPageViewModel viewModel;

		private NDockPanel mainPanel;
		private NStackPanel titleContainerPanel;

		private NStackPanel titlePanel;

		private NStackPanel firstTitlePanel;
		private NContentHolder firstIconContentHolder;
		private NLabel firstTitleLabel;
		private NLabel firstIsDirtyLabel;

		private NLabel titleSeparatorLabel;

		private NStackPanel secondTitlePanel;
		private NContentHolder secondIconContentHolder;
		private NLabel secondTitleLabel;
		private NLabel secondIsDirtyLabel;

		private NStackPanel rightPanel;
		private CLabelSecondaryImageButton splitButton;
		private NTransformContent splitTransformContent;
		private CLabelSecondaryImageButton undockButton;
		private CLabelSecondaryImageButton closeButton;

    public MainTabPageHeaderControl(MainTabPageViewModel viewModel)
		{
			this.viewModel = viewModel;
			// This must run before InitializeBindings; otherwise every binding target would still
			// be null.
			InitializeComponents();
			InitializeBindings();
		}

		/// <summary>
		/// The header attaches no click handling to these buttons itself; it only exposes them.
		/// </summary>
		public NButton CloseButton => closeButton;

    public NButton UndockButton => undockButton;

    public NButton SplitButton => splitButton;

		#region Overrides of ControlBase

		/// <summary>
		/// mainPanel is the root of the widget tree built in InitializeComponents.
		/// </summary>
		public override NWidget GetWidget()
		{
			return mainPanel;
		}

		#endregion

		private void InitializeBindings()
		{
			// The title strip follows SplitDirection flattened to horizontal. For example,
			// TopToBottom gives LeftToRight, while BottomToTop gives RightToLeft, which reverses
			// the order of the first and second titles. A null direction (no split) gives
			// LeftToRight.
			this.Binding(viewModel, vm => vm.SplitDirection).On(titlePanel,
        w => w.Direction).Converter(new FlatENHVDirectionConverter()).OneWay();

			// The split, undock and close buttons are visible only while Docked is true.
			this.Binding(viewModel, vm => vm.Docked).On(rightPanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			this.Binding(viewModel.FirstItem, vm => vm.IsVisible).On(firstTitlePanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
			this.Binding(viewModel.FirstItem, vm => vm.Icon).On(firstIconContentHolder, w => w.Content).Converter(new ObjectToWidgetConverter()).OneWay();
			this.Binding(viewModel.FirstItem, vm => vm.Title).On(firstTitleLabel, w => w.Text).OneWay();
			this.Binding(viewModel.FirstItem, vm => vm.IsDirty).On(firstIsDirtyLabel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter(false)).OneWay();

			// SplitDirection's setter derives IsSplit, so the "&" separator shows only while a
			// split direction is set.
			this.Binding(viewModel, vm => vm.IsSplit).On(titleSeparatorLabel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

			this.Binding(viewModel.SecondItem, vm => vm.IsVisible).On(secondTitlePanel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
			this.Binding(viewModel.SecondItem, vm => vm.Icon).On(secondIconContentHolder, w => w.Content).Converter(new ObjectToWidgetConverter()).OneWay();
			this.Binding(viewModel.SecondItem, vm => vm.Title).On(secondTitleLabel, w => w.Text).OneWay();
			this.Binding(viewModel.SecondItem, vm => vm.IsDirty).On(secondIsDirtyLabel, w => w.Visibility).Converter(new BooleanToENVisibilityConverter(false)).OneWay();

			// The split button's orientation is shown by rotating it. The angle comes from
			// SplitDirection through the NTransformContent wrapper.
			this.Binding(viewModel, vm => vm.SplitDirection).On(splitTransformContent, w => w.Angle).Converter(new SplitOrientationToAngleConverter()).OneWay();
		}

		private void InitializeComponents()
		{
			// The UserClass names give style sheets selectors for these widgets.
			mainPanel = new NDockPanel()
			{
				UserClass = "TabHeader"
      };

			titleContainerPanel = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
			};
			// Taking the centre area lets the titles fill whatever width the right-docked button
			// strip leaves.
			mainPanel.Add(titleContainerPanel, ENDockArea.Center);

			titlePanel = new NStackPanel()
			{
        Direction = ENHVDirection.LeftToRight,
				UserClass = "TabTitle"
      };
			titleContainerPanel.Add(titlePanel);

			firstTitlePanel = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
      };
			titlePanel.Add(firstTitlePanel);

			firstIconContentHolder = new NContentHolder();
			// This handler runs when the Icon binding replaces the holder's content, so visibility
			// is re-checked for each new icon.
			firstIconContentHolder.ChildrenChanged += FirstIconContentHolder_ChildrenChanged;
			firstTitlePanel.Add(firstIconContentHolder);

			firstTitleLabel = new NLabel();
			firstTitlePanel.Add(firstTitleLabel);

			firstIsDirtyLabel = new NLabel("*");
			firstTitlePanel.Add(firstIsDirtyLabel);

			// The trailing spaces separate the "&" from the second title.
			titleSeparatorLabel = new NLabel("&  ");
			titlePanel.Add(titleSeparatorLabel);

			secondTitlePanel = new NStackPanel()
			{
				Direction = ENHVDirection.LeftToRight,
			};
			titlePanel.Add(secondTitlePanel);

			secondIconContentHolder = new NContentHolder();
			secondIconContentHolder.ChildrenChanged += SecondIconContentHolder_ChildrenChanged;
			secondTitlePanel.Add(secondIconContentHolder);

			secondTitleLabel = new NLabel();
			secondTitlePanel.Add(secondTitleLabel);

			secondIsDirtyLabel = new NLabel("*");
			secondTitlePanel.Add(secondIsDirtyLabel);

      rightPanel = new NStackPanel()
			{
        Direction = ENHVDirection.LeftToRight,
				UserClass = "TabActionButtonContainer"
      };
			// The action strip is docked right, so the buttons stay at the right edge whatever the
			// title length.
			mainPanel.Add(rightPanel, ENDockArea.Right);
      splitButton = new CLabelSecondaryImageButton(CResources.Image_Various_split_normal_png)
      {
        InverseImage = CResources.Image_Various_split_inverse_png,
        InverseImageAlpha30 = CResources.Image_Various_split_inverse_30_png,
      };
      // The button is wrapped so its Angle can be bound. The wrapper, not the button, goes into
      // the panel.
      splitTransformContent = new NTransformContent(splitButton);
      splitTransformContent.AddUserClass("SplitTabButton");
      rightPanel.Add(splitTransformContent);

      undockButton = new CLabelSecondaryImageButton(CResources.Image_Various_new_window_normal_png)
      {
        InverseImage = CResources.Image_Various_new_window_inverse_png,
        InverseImageAlpha30 = CResources.Image_Various_new_window_inverse_30_png,
      };
      rightPanel.Add(undockButton);

			closeButton = new CLabelSecondaryImageButton(CResources.Image_Various_remove_normal_png)
			{
				InverseImage = CResources.Image_Various_remove_inverse_png,
        InverseImageAlpha30 = CResources.Image_Various_remove_inverse_30_png,
      };
      rightPanel.Add(closeButton);
		}

		#region Event Handlers

		/// <summary>
		/// Only NImageBox content is checked; other content leaves visibility as it was. An image 5
		/// px tall or less is hidden: for example, height 16 makes it Visible and height 1 makes it
		/// Hidden. It stays hidden until a taller image arrives.
		/// </summary>
		private void FirstIconContentHolder_ChildrenChanged(NEventArgs arg)
		{
			if (firstIconContentHolder.Content is NImageBox imageBox)
			{
				if (imageBox.Image.Height > 5)
				{
					firstIconContentHolder.Visibility = ENVisibility.Visible;
				}
				else
				{
					firstIconContentHolder.Visibility = ENVisibility.Hidden;
				}
			}
		}

		/// <summary>
		/// This applies the same rule as the first icon: NImageBox content taller than 5 px is
		/// shown, anything 5 px or shorter is hidden, and other content is left alone.
		/// </summary>
		private void SecondIconContentHolder_ChildrenChanged(NEventArgs arg)
		{
			if (secondIconContentHolder.Content is NImageBox imageBox)
			{
				if (imageBox.Image.Height > 5)
				{
					secondIconContentHolder.Visibility = ENVisibility.Visible;
				}
				else
				{
					secondIconContentHolder.Visibility = ENVisibility.Hidden;
				}
			}
		}

		#endregion

		/// <summary>
		/// The converter maps a nullable split direction onto the two horizontal directions for a
		/// stack panel.
		/// </summary>
		class FlatENHVDirectionConverter : TypeConverter
		{
			#region Overrides of TypeConverter

			/// <summary>
			/// This returns true only when the context's property type is ENHVDirection or its
			/// nullable form and the target is ENHVDirection. A null context gives false.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				if (context?.PropertyDescriptor?.PropertyType == typeof(ENHVDirection) || context?.PropertyDescriptor?.PropertyType == typeof(ENHVDirection?))
				{
					return destinationType == typeof(ENHVDirection);
				}

				return false;
			}

			/// <summary>
			/// Each vertical direction maps to the horizontal one with the same sense, and null
			/// falls back to LeftToRight. Any undefined enum value throws.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
			{
				switch (value)
				{
					case null:
					case ENHVDirection.LeftToRight:
					case ENHVDirection.TopToBottom:
						return ENHVDirection.LeftToRight;

					case ENHVDirection.RightToLeft:
					case ENHVDirection.BottomToTop:
						return ENHVDirection.RightToLeft;

					default:
						throw new System.ComponentModel.InvalidEnumArgumentException();
				}
			}

			#endregion
		}
	}
}
