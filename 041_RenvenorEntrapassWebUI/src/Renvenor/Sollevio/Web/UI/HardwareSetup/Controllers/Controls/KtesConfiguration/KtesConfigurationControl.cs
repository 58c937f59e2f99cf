/*
 * Builds the configuration form for a controller as two columns of widgets. The left column holds
 * access, relay activation and end-of-line resistor sections, and the right column holds the
 * postal lock section and a link-card-holder child control. When the control is created, the
 * widget tree is built first and the view model is loaded asynchronously. The combo boxes are then
 * filled from the view model's collections and bound two-way to its index properties, so each
 * binding attaches only after its items exist. Change tracking on the controller model starts
 * last, once loading, filling and binding have finished.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesConfiguration
{
   /// <summary>
   /// A control whose widgets exist only after Created runs, so GetWidget, SetBindings and the
   /// combo fillers all depend on InitializeComponents having run first.
   /// </summary>
   public class KtesConfigurationControl : ControlBase
   {
      /// <summary>
      /// Stored from the constructor argument, which is also handed to the view model.
      /// </summary>
      private readonly KtesControllerViewModel controller;
      private readonly KtesConfigurationViewModel viewModel;
      /// <summary>
      /// The child control that fills the bottom of the right column; it is built from
      /// viewModel.LinkCardHolderViewModel.
      /// </summary>
      private LinkCardHolderControl<KtesConfigurationViewModel, string, int?> linkCardHolderControl;
      private CStackPanel mainLayoutPanel;
      private CStackPanel leftColumnPanel;
      private CStackPanel rightColumnPanel;
      private CStackPanel endOfLineResistorPanel;
      private CStackPanel accessPanel;
      private CStackPanel relayActivationPanel;
      private CStackPanel postalLockPanel;
      private NPairBox customReaderPair;
      private CH4Label relayActivationLabel;
      private CComboBox readerTypeCombo;
      private CComboBox customReaderTypeCombo;
      private CComboBox heaterRelayKitCombo;
      private CComboBox endOfLineTypeCombo;
      private CComboBox postalLockInputCombo;
      private CComboBox postalLockScheduleCombo;
      private CComboBox postalLockRelayCombo;
      private CH4Label postalLockLabel;
      private CH4Label accessLabel;
      private CH4Label endOfLineLabel;

      public KtesConfigurationControl(KtesControllerViewModel controller)
      {
         this.controller = controller;
         // The view model gets the control's own CancellationToken, so cancelling the control also
         // cancels work the view model starts with that token.
         viewModel = new KtesConfigurationViewModel(controller, CancellationToken);
      }

      public override NWidget GetWidget()
      {
         // Returns null until Created has called InitializeComponents.
         return mainLayoutPanel;
      }

      /// <summary>
      /// Runs as async void, so an exception from Initialize is not returned to any caller; a
      /// failure other than cancellation is shown here and IsBusy is reset.
      /// </summary>
      public override async void Created()
      {
         base.Created();

         // Busy is set before the widgets are built and stays on until loading, filling and
         // binding are done.
         View.IsBusy = true;

         // Widgets are built before the await, so the layout already exists when loading fails or
         // is cancelled.
         InitializeComponents();
         try
         {
            await viewModel.Initialize(CancellationToken);
         }
         catch (OperationCanceledException)
         {
            return;
         }
         catch (Exception ex)
         {
            View.IsBusy = false;
            ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
            return;
         }
         // Items must be added before SetBindings, so that the index pushed from the view model
         // points at an existing combo item.
         InitializeComboBoxes();
         SetBindings();

         View.IsBusy = false;

         // Tracking starts only after the bindings are in place, which keeps any value written
         // while binding out of the tracked changes.
         View.StartTrackingChanges(viewModel.KtesControllerViewModel.KtesModel);
      }

      public void SetBindings()
      {
         // The end-of-line, reader and custom reader combos have no hint and no converter, so
         // combo index i is taken to be view model index i.
         this.Binding(viewModel, m => m.SelectedEndOfLineResistorIndex)
             .On(endOfLineTypeCombo, combo => combo.SelectedIndex)
             .TwoWay();
         this.Binding(viewModel, m => m.SelectedReaderIndex)
             .On(readerTypeCombo, combo => combo.SelectedIndex)
             .TwoWay();
         this.Binding(viewModel, m => m.SelectedCustomReaderIndex)
             .On(customReaderTypeCombo, combo => combo.SelectedIndex)
             .TwoWay();
         // CComboBoxIndexOffsetConverter is used on exactly the four combos created with a hint
         // text: heater relay kit and the three postal lock combos.
         this.Binding(viewModel, m => m.SelectedHeaterRelayKitIndex)
             .On(heaterRelayKitCombo, combo => combo.SelectedIndex)
             .Converter(new CComboBoxIndexOffsetConverter())
             .TwoWay();
         this.Binding(viewModel, m => m.SelectedPostalLockRelayIndex)
             .On(postalLockRelayCombo, combo => combo.SelectedIndex)
             .Converter(new CComboBoxIndexOffsetConverter())
             .TwoWay();
         this.Binding(viewModel, m => m.SelectedPostalLockInputIndex)
             .On(postalLockInputCombo, combo => combo.SelectedIndex)
             .Converter(new CComboBoxIndexOffsetConverter())
             .TwoWay();
         this.Binding(viewModel, m => m.SelectedPostalLockScheduleIndex)
             .On(postalLockScheduleCombo, combo => combo.SelectedIndex)
             .Converter(new CComboBoxIndexOffsetConverter())
             .TwoWay();
         // One-way only: the view model flag shows or hides the whole custom reader row, label
         // included, and the widget never writes the flag back.
         this.Binding(viewModel, m => m.DisplayCustomReaderComboBox)
             .On(customReaderPair, w => w.Visibility)
             .Converter(new BooleanToENVisibilityConverter())
             .OneWay();
      }

      private void InitializeComponents()
      {
         // Rows inside a section are 10 apart, and whole sections within a column are three times
         // that, 30 apart.
         const double verticalSpacingValue = 10.0;

         // LeftToRight makes the two column panels sit side by side with 45 between them.
         mainLayoutPanel = new CStackPanel { UserClass = "ControllerConfigControl", Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 45 };

         leftColumnPanel = new CStackPanel { VerticalSpacing = verticalSpacingValue * 3, UserClass = "ControllerConfigControlStackSize" };
         rightColumnPanel = new CStackPanel { VerticalSpacing = verticalSpacingValue * 3, UserClass = "ControllerConfigControlStackSize" };

         mainLayoutPanel.Add(leftColumnPanel);
         mainLayoutPanel.Add(rightColumnPanel);

         accessPanel = new CStackPanel { VerticalSpacing = verticalSpacingValue, UserClass = "ControllerConfigControlStack15LRPadding" };
         relayActivationPanel = new CStackPanel { VerticalSpacing = verticalSpacingValue, UserClass = "ControllerConfigControlStack15LRPadding" };
         endOfLineResistorPanel = new CStackPanel { VerticalSpacing = verticalSpacingValue, UserClass = "ControllerConfigControlStack15LRPadding" };

         leftColumnPanel.Add(accessPanel);
         leftColumnPanel.Add(relayActivationPanel);
         leftColumnPanel.Add(endOfLineResistorPanel);

         postalLockPanel = new CStackPanel { VerticalSpacing = verticalSpacingValue, UserClass = "ControllerConfigControlStack15LRPadding" };
         // Created through CreateControl from a factory, and it reads
         // viewModel.LinkCardHolderViewModel before viewModel.Initialize has run.
         linkCardHolderControl = this.CreateControl(
             () => new LinkCardHolderControl<KtesConfigurationViewModel, string, int?>(viewModel.LinkCardHolderViewModel, CancellationToken));

         rightColumnPanel.Add(postalLockPanel);
         rightColumnPanel.Add(linkCardHolderControl);

         endOfLineLabel = new CH4Label(SR.EndOfLineResistor) { UserClass = "Separator" };
         endOfLineLabel.AddUserClass("ControllerConfigTitle");
         endOfLineResistorPanel.Add(endOfLineLabel);
         accessLabel = new CH4Label(SR.Access) { UserClass = "Separator" };
         accessLabel.AddUserClass("ControllerConfigTitle");
         accessPanel.Add(accessLabel);
         // Added to accessPanel before the reader type row at the CombinePairs call below, so the
         // custom reader row appears directly under the Access title and above Reader type.
         customReaderPair = CombinePairs(SR.ReaderNames, out customReaderTypeCombo, accessPanel, null, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fit);
         relayActivationLabel = new CH4Label(SR.RelayActivation) { UserClass = "Separator" };
         relayActivationLabel.AddUserClass("ControllerConfigTitle");
         relayActivationPanel.Add(relayActivationLabel);
         postalLockLabel = new CH4Label(SR.PostalLock) { UserClass = "Separator" };
         postalLockLabel.AddUserClass("ControllerConfigTitle");
         postalLockPanel.Add(postalLockLabel);

         // Rows appear in each panel in the order of these calls, under the title labels that were
         // added above.
         CombinePairs(SR.Type, out endOfLineTypeCombo, endOfLineResistorPanel, null, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Left);
         CombinePairs(SR.ReaderType, out readerTypeCombo, accessPanel, null, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fit);
         // Relay Activation
         CombinePairs(SR.HeaterRelayKit, out heaterRelayKitCombo, relayActivationPanel, SR.None, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fit);
         // Postal Lock
         CombinePairs(SR.Input, out postalLockInputCombo, postalLockPanel, SR.SelectInputEllipsis, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fit);
         CombinePairs(SR.Schedule, out postalLockScheduleCombo, postalLockPanel, SR.SelectScheduleEllipsis, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fit);
         CombinePairs(SR.Relay, out postalLockRelayCombo, postalLockPanel, SR.SelectRelayEllipsis, ENPairBoxRelation.Box1BeforeBox2, ENHorizontalPlacement.Fit);
      }

      /// <summary>
      /// Fills every combo from the loaded view model; it must run after Initialize has completed,
      /// because before that the collections may not be ready.
      /// </summary>
      private void InitializeComboBoxes()
      {
         InitializeEndOfLineResistorComboBox();
         InitializeReaderTypeComboBoxes();
         InitializeHeaterRelayKitComboBox();
         InitializePostalLockInputComboBox();
         InitializePostalLockScheduleComboBox();
         InitializePostalLockRelayComboBox();
      }

      /// <summary>
      /// When the collection is null the combo stays empty. Otherwise items are added in the
      /// dictionary's order, so the combo index is the position in that order.
      /// </summary>
      private void InitializeEndOfLineResistorComboBox()
      {
         IOrderedDictionary<InputResistorTypes, string> endOfLineResistors = viewModel.EndOfLineResistors;
         if (endOfLineResistors == null)
         {
            return;
         }

         endOfLineResistors.ForEach(eol => endOfLineTypeCombo.Items.Add(new NComboBoxItem(eol.Value)));
      }

      /// <summary>
      /// A null Readers collection skips only the reader type combo; the custom reader combo is
      /// still filled, from each driver's ReaderDriverName.
      /// </summary>
      private void InitializeReaderTypeComboBoxes()
      {
         IOrderedDictionary<Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers.KTESWiegandOutputFormat, string> readers = viewModel.Readers;
         if (readers != null)
         {
            readers.ForEach(reader => readerTypeCombo.Items.Add(new NComboBoxItem(reader.Value)));
         }
         IList<Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers.ReaderDriverModel> customReaders = viewModel.CustomReaders;
         if (customReaders == null)
         {
            return;
         }

         customReaders.ForEach(reader => customReaderTypeCombo.Items.Add(new NComboBoxItem(reader.ReaderDriverName)));
      }

      /// <summary>
      /// Uses the same Relays list as the postal lock relay combo, so both combos offer the same
      /// relays in the same order.
      /// </summary>
      private void InitializeHeaterRelayKitComboBox()
      {
         IList<RelayFieldModel> relays = viewModel.Relays;
         if (relays == null)
         {
            return;
         }

         relays.ForEach(relay => heaterRelayKitCombo.Items.Add(new NComboBoxItem(relay.Description)));
      }

      /// <summary>
      /// Each input adds one item showing its Description, and the item's position matches the
      /// input's position in PostalLockInputs.
      /// </summary>
      private void InitializePostalLockInputComboBox()
      {
         IList<InputFieldModel> inputs = viewModel.PostalLockInputs;
         if (inputs == null)
         {
            return;
         }

         inputs.ForEach(input => postalLockInputCombo.Items.Add(new NComboBoxItem(input.Description)));
      }

      /// <summary>
      /// Each schedule adds one item showing its Description, in the order of PostalLockSchedules;
      /// a null list leaves the combo with only its hint.
      /// </summary>
      private void InitializePostalLockScheduleComboBox()
      {
         IList<ScheduleFieldModel> schedules = viewModel.PostalLockSchedules;
         if (schedules == null)
         {
            return;
         }

         schedules.ForEach(schedule => postalLockScheduleCombo.Items.Add(new NComboBoxItem(schedule.Description)));
      }

      /// <summary>
      /// Reads viewModel.Relays again rather than a separate postal lock list, so the combo holds
      /// one item per relay, in list order.
      /// </summary>
      private void InitializePostalLockRelayComboBox()
      {
         IList<RelayFieldModel> relays = viewModel.Relays;
         if (relays == null)
         {
            return;
         }

         relays.ForEach(relay => postalLockRelayCombo.Items.Add(new NComboBoxItem(relay.Description)));
      }

      /// <summary>
      /// Places the two widgets together as one row with 5 between them. With Box1BeforeBox2, box1
      /// comes first, which keeps the label before its combo.
      /// </summary>
      private static NPairBox CreateNPairBox(NWidget box1, NWidget box2, ENPairBoxRelation relation)
      {
         var widgetBox = new NPairBox
         {
            Box1 = box1,
            Box2 = box2,
            BoxesRelation = relation,
            UserClass = "ControllerConfigPairBox",
            Spacing = 5
         };
         return widgetBox;
      }

      /// <summary>
      /// Creates the combo, pairs it with a label and adds the pair to the panel. The combo is
      /// returned through the out parameter so the caller can keep it in a field, and the pair is
      /// returned so its visibility can be bound. A null hint gives a combo with no placeholder
      /// text.
      /// </summary>
      private static NPairBox CombinePairs(string labelText, out CComboBox combo, NStackPanel panel,
         string hint, ENPairBoxRelation relation, ENHorizontalPlacement hPlacement)
      {
         combo = new CComboBox { Hint = hint, HorizontalPlacement = hPlacement };
         var pairBox = CreateNPairBox(new NLabel(labelText), combo, relation);
         // A null panel builds the pair without attaching it to any layout.
         panel?.Add(pairBox);
         return pairBox;
      }
   }
}
