/*
 * Shows a pill with a shield icon and the number of unassigned enrollments, bound one way to the
 * shared EnrollmentIndicatorViewModel, which also controls the pill's visibility through its
 * Visible flag. A click reloads the enrollments, then opens the status window for the single
 * enrollment when there is exactly one, or the list window when there are several.
 */
using System.Linq;
using Nevron.Nov;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using static Renvenor.Entrapass.Web.UI.ApplicationContext;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    public class EnrollmentIndicatorControl : ControlBase
    {
        private NImageBox icon;
        private CH1Label enrollCountLabel;
        private NStackPanel pillBorderStack;
        /// <summary>
        /// Taken from the application context, so every instance of this control shares one view
        /// model, and each construction calls its Initialize again.
        /// </summary>
        private readonly EnrollmentIndicatorViewModel enrollmentViewModel = Current.EnrollmentIndicatorViewModel;

        public EnrollmentIndicatorControl()
        {
            // The widgets must exist before the bindings attach to them.
            InitializeComponents();
            InitializeBindings();
            enrollmentViewModel.Initialize();
        }

        private void InitializeBindings()
        {
            this.Binding(enrollmentViewModel, m => m.EnrollmentCount)
                .On(enrollCountLabel, t => t.Text)
                .OneWay();

            this.Binding(enrollmentViewModel, m => m.Visible)
                .On(pillBorderStack, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
        }

        public override NWidget GetWidget()
        {
            return pillBorderStack;
        }

        /// <summary>
        /// Counts are read after the reload, so the window reflects fresh data, and a count of zero
        /// opens nothing. Cancellation is ignored silently; this handler catches no other exception
        /// type.
        /// </summary>
        private async void EnrollClick(NMouseButtonEventArgs args)
        {
            try
            {
                await Current.EnrollmentIndicatorViewModel.LoadEnrollmentsAsync(CancellationToken);

                if (enrollmentViewModel.EnrollmentCount == 1)
                {
                    // With a count of 1, the first unassigned enrollment is taken as the selection
                    // before the status window opens.
                    enrollmentViewModel.SelectedEnrollment = enrollmentViewModel.UnassignedEnrollments.First();
                    EnrollmentStatusWindowView.OpenEnrollmentStatusWindowView(enrollmentViewModel);
                }
                else if(enrollmentViewModel.EnrollmentCount > 1)
                {
                    UnassignedEnrollmentsListWindowView.OpenUnassignedEnrollmentsListWindowView(enrollmentViewModel);
                }
            }
            catch(System.OperationCanceledException)
            {
            }
        }

        private void InitializeComponents()
        {
            icon = new NImageBox(CResources.Image_Enrollment_Menu_kt_shield_png);
            enrollCountLabel = new CH1Label("0");
            enrollCountLabel.TextAlignment = ENContentAlignment.MiddleCenter;
            pillBorderStack = new NStackPanel
            {
                UserClass = "EnrollmentNoticeButton",
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 3,
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            pillBorderStack.Add(icon);
            pillBorderStack.Add(enrollCountLabel);
            // The click handler hangs on the pill itself, so the icon and the number share one
            // click target.
            pillBorderStack.MouseUp += EnrollClick;
        }
    }
}
