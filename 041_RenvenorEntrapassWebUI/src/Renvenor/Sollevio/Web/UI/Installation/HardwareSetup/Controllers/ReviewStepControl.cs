/*
 * Builds a review page that lays out one review control per enabled door, at most two per row. The
 * constructor builds the outer vertical panel and a horizontal row template, and
 * InitializeControls then rebuilds the page from the view model's door list. Each row is a deep
 * clone of the template. A merged door pair gets one combined control on a row of its own.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Layout;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Shared;
using Renvenor.Entrapass.Web.NOV;
using System.Linq;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers {
    public class ReviewStepControl: ControlBase {

        private ControllerWizardViewModel viewModel;
        private NStackPanel mainLayout;
        /// <summary>
        /// Template only: it is never added to the page itself. Each row is a deep clone of it, so
        /// padding and uniform sizing carry over.
        /// </summary>
        private NStackPanel controlsRowLayout;
        /// <summary>
        /// Runs InitializeComponents, so both panels exist before InitializeControls or GetWidget
        /// is called.
        /// </summary>
        public ReviewStepControl(ControllerWizardViewModel viewModel) {
            this.viewModel = viewModel;
            this.InitializeComponents();
        }

        public void InitializeControls() {

            // Clearing first lets the page be rebuilt on each call without stacking duplicate
            // rows.
            mainLayout.RemoveAllChildren();

            NStackPanel rowControl = (NStackPanel)controlsRowLayout.DeepClone();

            foreach(var doorConfigControl in viewModel.DoorControls.Where(d=> d.IsEnable)) {

                // A row already holding two controls is flushed before anything else is placed.
                if(rowControl.GetChildrenCount() >= 2) {
                    mainLayout.Add(rowControl);
                    rowControl = (NStackPanel)controlsRowLayout.DeepClone();
                }

                // Only odd-numbered doors can start a merged pair, and only when there is more
                // than one door. For example, with doors 1–4 enabled and 1–2 merged, door 1 fills
                // a row alone, door 2 is skipped, and doors 3 and 4 share the last row.
                if(viewModel.DoorControls.Count > 1 && doorConfigControl.DoorNumber % 2 == 1) {

                    var mergedDoors = viewModel.DoorMergedControls.Where(md => md.LeftDoorControl == doorConfigControl);
                    if(mergedDoors.Any()) {
                        // A row holding one single door is flushed first, so the merged control
                        // never shares a row.
                        if(rowControl.GetChildrenCount() == 1) {
                            mainLayout.Add(rowControl);
                            rowControl = (NStackPanel)controlsRowLayout.DeepClone();
                        }

                        DoorConfigurationMergedReviewControl mergedDoorsReviewControls = null;
                        // Only the first matching pair is used.
                        this.CreateControl(()=> mergedDoorsReviewControls = new DoorConfigurationMergedReviewControl(mergedDoors.FirstOrDefault().LeftDoorControl, mergedDoors.FirstOrDefault().RightDoorControl));

                        rowControl.Add((ControlBase)mergedDoorsReviewControls);
                        mainLayout.Add(rowControl);
                        rowControl = (NStackPanel)controlsRowLayout.DeepClone();
                    }
                    else {
                        DoorConfigurationReviewControl doorConfigControlReview = null;
                        this.CreateControl(() => doorConfigControlReview = new DoorConfigurationReviewControl(doorConfigControl));
                        rowControl.Add(doorConfigControlReview);
                    }
                }
                else if(! viewModel.DoorMergedControls.Where(md => md.RightDoorControl == doorConfigControl).Any()) {
                    DoorConfigurationReviewControl doorConfigControlReview = null;
                    this.CreateControl(() => doorConfigControlReview = new DoorConfigurationReviewControl(doorConfigControl));
                    rowControl.Add(doorConfigControlReview);
                }
            }

            // Adds the last, partly filled row.
            mainLayout.Add(rowControl);
        }

        public override NWidget GetWidget() => mainLayout;

        private void InitializeComponents() {

            //MAIN LAYOUT
            this.mainLayout = new NStackPanel {
                UserClass = "ControllerWizardMainContainer",
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                BackgroundFill = new NColorFill(ThemeColors.LightestGrey),
            };

            //CONTROLS ROW LAYOUT
            this.controlsRowLayout = new NStackPanel {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Top,
                UniformWidths = ENUniformSize.Max,
                UniformHeights = ENUniformSize.Max,
                Padding = new NMargins(15, 0)
            };

        }

    }
}
