/*
 * Builds a Nevron NOV widget for editing a name in a primary and a secondary language: a titled
 * vertical layout holding two stacks, each with a label and a textbox paired with a content holder
 * for extra widgets. Texts, maximum lengths, label visibility and spacing come from a
 * NamingControlViewModel through bindings. Leaving the primary textbox copies its text into an
 * empty secondary one. Once the control is created, textbox hints are fetched as a component
 * description from the application context, with localized resource strings per component type as
 * the fallback. The widgets must exist before bindings and commands are attached, which fixes the
 * constructor's call order.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.NamingControl
{
	public class NamingControl : ControlBase
	{
		private readonly NamingControlViewModel viewModel;
		/// <summary>
		/// Component kind whose description supplies the hints; ComponentType.Null means no hint is
		/// loaded.
		/// </summary>
		private ComponentType componentType;
		/// <summary>
		/// Resource key last given to AlternativeHint; it is kept only so the getter can return it,
		/// while the looked-up strings live in the textboxes.
		/// </summary>
		private string hint;
		/// <summary>
		/// Mirrored onto both textboxes by the Enabled setter; starts true.
		/// </summary>
		private bool enabled;
		private bool multiline;

		#region widgets

		private CH4Label title;
		private NStackPanel mainLayout;

		private NStackPanel namingFieldsStack;
		
		private NStackPanel primaryNameStack;
		private NLabel primaryNameLabel;
		private CTextBox primaryNameTextbox;
		private NContentHolder primaryNameAdditionalContentHolder;
		private NPairBox primaryNamePairBox;
		private CErrorMessageLabel primaryNameErrorMessageLabel;

		private NStackPanel secondaryNameStack;
		private NLabel secondaryNameLabel;
		private CTextBox secondaryNameTextbox;
		private NContentHolder secondaryNameAdditionalContentHolder;
		private NPairBox secondaryNamePairBox;

		#endregion

		/// <summary>
		/// showLabels goes to the view model, whose LabelVisibility setter also sets Spacing, so
		/// hiding labels removes the vertical gap between title and fields too.
		/// </summary>
		public NamingControl(ENHVDirection direction = ENHVDirection.Vertical, string title = null, bool showLabels = true, MaxLengthType maxLengthType = MaxLengthType.Auto, bool optionalAttribute = false)
		{
			this.enabled = true;

			this.viewModel = new NamingControlViewModel(maxLengthType)
			{
				LabelVisibility = showLabels ? ENVisibility.Visible : ENVisibility.Collapsed
			};

			// InitializeBindings and InitializeCommands both reference widgets, so they can only
			// run after InitializeComponents has created them.
			this.InitializeComponents();
			this.InitializeBindings();
			this.InitializeCommands();

			// An optional name does not mark the primary name as required.
			this.primaryNameTextbox.Required = !optionalAttribute;

			this.namingFieldsStack.Direction = direction;

			// Only the vertical layout overrides the padding set in InitializeComponents; a
			// horizontal layout keeps it.
			if (direction == ENHVDirection.Vertical)
			{
				this.namingFieldsStack.Padding = new NMargins(0, 0, 10, 0);
			}

			// A null or empty title leaves the default SR.Name text set in InitializeComponents.
			if (!string.IsNullOrEmpty(title))
			{
				this.title.Text = title;
			}
		}

		/// <summary>
		/// optionalAttribute is not passed on, so the primary textbox stays required. componentType
		/// is stored after the chained constructor, before Created uses it to load hints.
		/// </summary>
		public NamingControl(ComponentType componentType, ENHVDirection direction = ENHVDirection.Vertical, string title = null, bool showLabels = true, MaxLengthType maxLengthType = MaxLengthType.Auto)
			: this(direction, title, showLabels, maxLengthType)
		{
			this.componentType = componentType;
		}

		/// <summary>
		/// Hints are loaded only after the base creation step, using whatever componentType is set
		/// by that time, including one assigned through the property after construction.
		/// </summary>
		public override async void Created()
		{
			base.Created();
			await this.LoadHintAsync();
		}

		#region properties

		public ENUniformSize NamingUniformWidths
		{
			get { return this.namingFieldsStack.UniformWidths; }
			set { this.namingFieldsStack.UniformWidths = value; }
		}

		public ENUniformSize NamingUniformHeights
		{
			get { return this.namingFieldsStack.UniformHeights; }
			set { this.namingFieldsStack.UniformHeights = value; }
		}

		public NMargins NamingPadding
		{
			get { return this.namingFieldsStack.Padding; }
			set { this.namingFieldsStack.Padding = value; }
		}

		public ENHorizontalPlacement NamingHorizontalPlacement
		{
			get { return this.namingFieldsStack.HorizontalPlacement; }
			set { this.namingFieldsStack.HorizontalPlacement = value; }
		}
		
		public double NamingHorizontalSpacing
		{
			get { return this.namingFieldsStack.HorizontalSpacing; }
			set { this.namingFieldsStack.HorizontalSpacing = value; }
		}

		public NLabel PrimaryLanguageLabel
		{
			get { return this.primaryNameLabel; }
		}

		public CTextBox PrimaryLanguage
		{
			get { return this.primaryNameTextbox; }
		}

		public string PrimaryLanguageText
		{
			get { return PrimaryLanguage.Text; }
			set { PrimaryLanguage.Text = value; }
		}

		public NContentHolder PrimaryLanguageAdditionalContent
		{
			get { return this.primaryNameAdditionalContentHolder; }
		}

		public CTextBox SecondaryLanguage
		{
			get { return this.secondaryNameTextbox; }
		}

		public string SecondaryLanguageText
		{
			get { return this.SecondaryLanguage.Text; }
			set { this.SecondaryLanguage.Text = value; }
		}

		public NContentHolder SecondaryLanguageAdditionalContent
		{
			get { return this.secondaryNameAdditionalContentHolder; }
		}

		public CErrorMessageLabel PrimaryLanguageErrorMessageLabel
		{
			get { return this.primaryNameErrorMessageLabel; }
		}

		/// <summary>
		/// Only the two textboxes follow this flag; the title, labels and content holders are left
		/// as they are.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				if (!this.enabled)
				{
					this.primaryNameTextbox.Enabled = false;
					this.secondaryNameTextbox.Enabled = false;
					return;
				}

				this.primaryNameTextbox.Enabled = true;
				this.secondaryNameTextbox.Enabled = true;
			}
		}

		/// <summary>
		/// value is a resource key, looked up once in the primary culture and once in the secondary
		/// culture, so each textbox gets the hint in its own language; a key ResourceManager cannot
		/// find gives a null hint.
		/// </summary>
		public string AlternativeHint
		{
			get { return this.hint; }
			set
			{
				this.hint = value;
				this.PrimaryLanguageHint = SR.ResourceManager.GetString(value, viewModel.PrimaryLanguage);
				this.SecondaryLanguageHint = SR.ResourceManager.GetString(value, viewModel.SecondaryLanguage);
			}
		}
		
		public ComponentType ComponentType
		{
			get { return this.componentType; }
			set { this.componentType = value; }
		}

		public string PrimaryLanguageHint
		{
			get { return this.primaryNameTextbox.Hint; }
			set { this.primaryNameTextbox.Hint = value; }
		}

		public string SecondaryLanguageHint
		{
			get { return this.secondaryNameTextbox.Hint; }
			set { this.secondaryNameTextbox.Hint = value; }
		}

		public string Title
		{
			get { return this.title.Text; }
			set { this.title.Text = value; }
		}

		/// <summary>
		/// Write-only: it changes just the title's visibility and has no getter.
		/// </summary>
		public bool ShowTitle
		{
			set { this.title.Visibility = value ? ENVisibility.Visible : ENVisibility.Collapsed; }
		}

		/// <summary>
		/// Applies the same setting to both textboxes so the two language fields keep matching
		/// shapes.
		/// </summary>
		public bool Multiline
		{
			get { return this.multiline; }
			set
			{
				this.primaryNameTextbox.Multiline = value;
				this.secondaryNameTextbox.Multiline = value;
				this.multiline = value;
			}
		}

		#endregion

		/// <summary>
		/// Lets both textboxes size freely: no minimum and a maximum of int.MaxValue.
		/// </summary>
		public void RemoveWidthLimits()
		{
			this.primaryNameTextbox.MinWidth = 0;
			this.primaryNameTextbox.MaxWidth = int.MaxValue;

			this.secondaryNameTextbox.MinWidth = 0;
			this.secondaryNameTextbox.MaxWidth = int.MaxValue;
		}

		/// <summary>
		/// Fixes both textboxes at exactly 300 wide, because minimum and maximum are equal.
		/// </summary>
		public void SetWidthLimit()
		{
			this.primaryNameTextbox.MinWidth = 300;
			this.primaryNameTextbox.MaxWidth = 300;

			this.secondaryNameTextbox.MinWidth = 300;
			this.secondaryNameTextbox.MaxWidth = 300;
		}
		
		public override NWidget GetWidget()
		{
			return this.mainLayout;
		}

		private void InitializeBindings()
		{
			// One-way bindings push view-model values into widgets. The single LabelVisibility
			// value drives the title and both language labels, and Spacing follows it.
			this.Binding(this.viewModel, vm => vm.Spacing)
				.On(this.mainLayout, w => w.VerticalSpacing)
				.OneWay(true);

			this.Binding(this.viewModel, vm => vm.LabelVisibility)
				.On(this.title, w => w.Visibility)
				.OneWay(true);

			this.Binding(this.viewModel, vm => vm.LabelVisibility)
				.On(this.primaryNameLabel, w => w.Visibility)
				.OneWay(true);

			this.Binding(this.viewModel, vm => vm.LabelVisibility)
				.On(this.secondaryNameLabel, w => w.Visibility)
				.OneWay(true);

			this.Binding(this.viewModel, vm => vm.SecondaryLanguageVisibility)
				.On(this.secondaryNameStack, w => w.Visibility)
				.OneWay(true);

			// Text bindings are two-way so typed text reaches the view model, where
			// CopyToSecondary reads it.
			this.Binding(this.viewModel, vm => vm.PrimaryText)
				.On(this.primaryNameTextbox, w => w.Text)
				.TwoWay(true);

			// Both textboxes take the same MaxCharName, so the two languages share one length
			// limit.
			this.Binding(this.viewModel, vm => vm.MaxCharName)
				.On(this.primaryNameTextbox, w => w.MaxLength)
				.OneWay(true);

			this.Binding(this.viewModel, vm => vm.SecondaryText)
				.On(this.secondaryNameTextbox, w => w.Text)
				.TwoWay(true);

			this.Binding(this.viewModel, vm => vm.MaxCharName)
				.On(this.secondaryNameTextbox, w => w.MaxLength)
				.OneWay(true);
		}

		private void InitializeCommands()
		{
			
			// Runs whenever the primary textbox loses focus; the view model only fills the
			// secondary text when it is blank, so an existing secondary name is never overwritten.
			this.Command(() => this.viewModel.CopyToSecondary())
				.LostFocusOn(this.primaryNameTextbox);
		}

		/// <summary>
		/// The type is stored even when it is ComponentType.Null, but then nothing is loaded and
		/// the current hints remain.
		/// </summary>
		public async Task LoadHintAsync(ComponentType componentType)
		{
			this.componentType = componentType;
			
			if (componentType != ComponentType.Null)
			{
				await this.LoadHintAsync();
			}
		}

		/// <summary>
		/// The service description wins only when its PrimaryName is non-blank; the secondary hint
		/// then takes SecondaryName as given. Cancellation and SmartServiceExceptionBase are
		/// swallowed, so a failed fetch falls back to resources instead of throwing.
		/// </summary>
		private async Task LoadHintAsync()
		{
			if (this.componentType != ComponentType.Null)
			{
				var success = false;
				try
				{
					var descriptionModel = await ApplicationContext.Current.GetComponentDescriptionModel(this.componentType, this.CancellationToken);
					if (!string.IsNullOrWhiteSpace(descriptionModel?.PrimaryName))
					{
						this.PrimaryLanguageHint = descriptionModel?.PrimaryName;
						this.SecondaryLanguageHint = descriptionModel?.SecondaryName;
						success = true;
					}
				}
				catch (OperationCanceledException)
				{
				}
				catch (SmartServiceExceptionBase)
				{
				}

				// Fallback picks a resource key by type. For example, Relay selects "RelayName",
				// looked up in both cultures. Types with no key here, such as Siren or Elevator,
				// keep the empty name.
				if (!success)
				{
					var name = string.Empty;
					switch (this.componentType)
					{
						case ComponentType.Action:
							name = nameof(SR.ActionName);
							break;
						case ComponentType.Cardholder:
							name = nameof(SR.CardholderName);
							break;
						case ComponentType.Controller:
							name = nameof(SR.ControllerName);
							break;
						case ComponentType.Gateway:
							name = nameof(SR.GatewayName);
							break;
						case ComponentType.Input:
							name = nameof(SR.InputName);
							break;
						case ComponentType.Relay:
							name = nameof(SR.RelayName);
							break;
						case ComponentType.Siren:
						case ComponentType.Strobe:
							break;
						case ComponentType.KioskTime:
							break;
						case ComponentType.OutputGroup:
							break;
						case ComponentType.Elevator:
							break;
						case ComponentType.IpGateway:
							break;
					}

					this.PrimaryLanguageHint = SR.ResourceManager.GetString(name, viewModel.PrimaryLanguage);
					this.SecondaryLanguageHint = SR.ResourceManager.GetString(name, viewModel.SecondaryLanguage);
				}
			}
		}

		/// <summary>
		/// Widget tree: mainLayout holds the title and namingFieldsStack. namingFieldsStack holds
		/// the primary stack (label, pair box, error label) and the secondary stack (label, pair
		/// box).
		/// </summary>
		private void InitializeComponents()
		{
			this.mainLayout = new NStackPanel
			{
				Direction = ENHVDirection.Vertical,
				HorizontalPlacement = ENHorizontalPlacement.Fill
			};

			// Equal fill with maximum uniform sizes gives the two language stacks the same size
			// whichever direction the constructor chooses.
			this.namingFieldsStack = new NStackPanel
			{
				Direction = ENHVDirection.Vertical,
				HorizontalPlacement = ENHorizontalPlacement.Fill,
				VerticalPlacement = ENVerticalPlacement.Fill,
				FillMode = ENStackFillMode.Equal,
				UniformWidths = ENUniformSize.Max,
				UniformHeights = ENUniformSize.Max,
				VerticalSpacing = 10,
				HorizontalSpacing = 30,
				Padding = new NMargins(10, 0)
			};

			this.primaryNameStack = new NStackPanel
			{
				Direction = ENHVDirection.Vertical,
				HorizontalPlacement = ENHorizontalPlacement.Fill,
				VerticalSpacing = 5
			};

			// This whole stack is bound to SecondaryLanguageVisibility, so it collapses when the
			// operator has no second language.
			this.secondaryNameStack = new NStackPanel
			{
				Direction = ENHVDirection.Vertical,
				HorizontalPlacement = ENHorizontalPlacement.Fill,
				UniformWidths = ENUniformSize.None,
				VerticalSpacing = 5
			};

			// Required by default; the constructor clears it when the name is optional.
			this.primaryNameTextbox = new CTextBox
			{
				Required = true
			};

			this.primaryNameAdditionalContentHolder = new NContentHolder();

			this.primaryNamePairBox = new NPairBox(this.primaryNameTextbox, this.primaryNameAdditionalContentHolder)
			{
				BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
				VerticalPlacement = ENVerticalPlacement.Center,
				FillMode = ENStackFillMode.Last,
				FitMode = ENStackFitMode.Last
			};

			this.primaryNameErrorMessageLabel = new CErrorMessageLabel();

			this.title = new CH4Label(SR.Name);
			// The user classes "Separator" and "NamingControl" are style hooks that style rules
			// can target.
			this.title.AddUserClass("Separator");

			// First
			this.primaryNameLabel = new NLabel(SR.PrimaryLanguage);
			this.primaryNameStack.Add(this.primaryNameLabel);
			this.primaryNameStack.Add(this.primaryNamePairBox);
			this.primaryNameStack.Add(this.primaryNameErrorMessageLabel);

			// Second
			this.secondaryNameLabel = new NLabel(SR.SecondaryLanguage);
			this.secondaryNameStack.Add(this.secondaryNameLabel);

			this.secondaryNameTextbox = new CTextBox();
			this.secondaryNameAdditionalContentHolder = new NContentHolder();
			// Uses the same pair box settings as the primary row so both rows lay out alike.
			this.secondaryNamePairBox = new NPairBox(this.secondaryNameTextbox, this.secondaryNameAdditionalContentHolder)
			{
				BoxesRelation = ENPairBoxRelation.Box1AfterBox2,
				VerticalPlacement = ENVerticalPlacement.Center,
				FillMode = ENStackFillMode.Last,
				FitMode = ENStackFitMode.Last
			};

			this.secondaryNameStack.Add(this.secondaryNamePairBox);
			
			this.namingFieldsStack.Add(this.primaryNameStack);
			this.namingFieldsStack.Add(this.secondaryNameStack);

			this.mainLayout.Add(this.title);
			this.mainLayout.Add(this.namingFieldsStack);
			
			this.mainLayout.AddUserClass("NamingControl");
		}
	}
}
