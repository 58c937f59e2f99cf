/*
 * Builds a fixed-width panel for an input's loop response times. It has an alarm-response and a
 * restore-response masked field, each with a label, a format hint and an error label. The widgets
 * are created in the constructor. On the first Resume, SetBindings links both fields two-way to
 * the shared InputViewModel through TimeSpanToStringCsConverter and attaches each field's label
 * and error label for validation feedback. No data is fetched, so the busy flag is raised and
 * dropped within the same call. The file also declares a small exception type with a default
 * constructor and a message constructor.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using FluentValidation;
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Text;
using Renvenor.Entrapass.Web.NOV;
using Keys = Nevron.Nov.UI.Keys;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
    public class TimingControl : ControlBase
    {
        /// <summary>
        /// Becomes true after the first Resume, so bindings are never added twice.
        /// </summary>
        private bool dataLoaded = false;
        private InputViewModel viewModel;
        private NStackPanel mainPanel;
        //Components

        NMaskedTextBox alarmResponseMaskTextBox;
        CErrorMessageLabel alarmResErrorLabel;
        CFieldLabel restoreResponseLabel;
        NMaskedTextBox restoreResponseMaskTextBox;
        CErrorMessageLabel restoreResponseErrorLabel;
        CFieldLabel alarmResLabel;
        NPairBox alarmResponsePairBox;
        NPairBox alarmResPairBox;

        public TimingControl(InputViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.InitializeComponents();
        }
        /// <summary>
        /// Runs synchronously because nothing is awaited, so IsBusy is set and cleared before the
        /// method returns.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            
            base.Resume(windowResult, data);
            if(!dataLoaded)
            {
                View.IsBusy = true;
                SetBindings();

                dataLoaded = true;

                View.IsBusy = false;
            }
            
        }
        private void SetBindings()
        {
            // TimeSpanToStringCsConverter converts between the masked text and AlarmResponseTime.
            // Validation errors mark alarmResLabel and show in alarmResErrorLabel.
            this.Binding(this.viewModel, m => m.AlarmResponseTime).On(this.alarmResponseMaskTextBox, t => t.Text).Converter(new TimeSpanToStringCsConverter()).TwoWay().ErrorAssociation(this.alarmResLabel).ErrorMessage(this.alarmResErrorLabel);

            // Same pattern for the restore time, with its own label and error label.
            this.Binding(this.viewModel, m => m.RestoreResponseTime).On(this.restoreResponseMaskTextBox, t => t.Text).Converter(new TimeSpanToStringCsConverter()).TwoWay().ErrorAssociation(this.restoreResponseLabel).ErrorMessage(this.restoreResponseErrorLabel);
        }
        public override NWidget GetWidget()
        {
            return mainPanel;
        }
        private void InitializeComponents()
        {
            // Min and max width are both 340, which pins the panel to that width. The height is at
            // least 300.
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.Top,
                VerticalSpacing = 10,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                MinWidth=340,
                MaxWidth=340,
                MinHeight = 300,
                Padding = new NMargins(0, 0, 0, 0)
            };
            // Preferred height grows with the content, otherwise it fills the parent's inner
            // height. Example: a parent height of 500 with top and bottom padding of 10 and a
            // desired height of 300 gives 480. A desired height of 600 gives 600. A desired height
            // of 495 still gets 480.
            mainPanel.SetFx(NBoxElement.PreferredHeightProperty, "IF(DesiredHeight > $Parent.Height, DesiredHeight, $Parent.Height - $Parent.Padding.Bottom - $Parent.Padding.Top)");

            // Left padding of 15 indents the fields under the section heading.
            NStackPanel vstackcontent__ = new NStackPanel
            {
                Direction = ENHVDirection.Top,
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalSpacing = 10,
                Padding = new NMargins(15, 0, 0, 0)
            };

            

            //Response time
            var responseTimeLabel = new CH4Label(SR.LoopResponseTime)
            {
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                Padding = new NMargins(0, 0, 0, 10)
            };
            // The heading gets the separator style class, and the alarm label below it gets the
            // separator-top class.
            responseTimeLabel.AddUserClass(CommonUserClasses.Separator);
            NStackPanel alarmResponseStack = new NStackPanel
            {
                Direction = ENHVDirection.Top,
            };
            alarmResLabel = new CFieldLabel(SR.AlarmResponseTime);
            alarmResLabel.AddUserClass(CommonUserClasses.SeparatorTop);
            // Six digit positions in three pairs. The prompt '0' shows empty positions as zeros,
            // and the hint label beside the box gives the format.
            alarmResponseMaskTextBox = new NMaskedTextBox()
            {
                Margins = new NMargins(0, 0, 5, 0),
                Mask = "00:00:00",
                PromptChar = Convert.ToChar("0"),
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };
            var alarmResHint = new CFieldLabel(SR.mm_ss_cs)
            {
                UserClass = CommonUserClasses.Hint,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            alarmResponsePairBox = new NPairBox(alarmResponseMaskTextBox, alarmResHint, ENPairBoxRelation.Horizontal)
            {
                VerticalPlacement = ENVerticalPlacement.Center
            };
            alarmResErrorLabel = new CErrorMessageLabel();

            alarmResponseStack.Add(alarmResLabel);
            alarmResponseStack.Add(alarmResponsePairBox);
            alarmResponseStack.Add(alarmResErrorLabel);

            NStackPanel restoreResponseStack = new NStackPanel
            {
                Direction = ENHVDirection.Top,
            };
            restoreResponseLabel = new CFieldLabel(SR.RestoreResponseTime);
            restoreResponseMaskTextBox = new NMaskedTextBox()
            {
                Margins = new NMargins(0, 0, 5, 0),
                Mask = "00:00:00",
                PromptChar = Convert.ToChar("0"),
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };
            restoreResponseErrorLabel = new CErrorMessageLabel();
            var restoreResponseHint = new CFieldLabel(SR.mm_ss_cs)
            {
                UserClass = CommonUserClasses.Hint,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            // Despite its name, this pair box holds the restore-response field and its hint.
            alarmResPairBox = new NPairBox(restoreResponseMaskTextBox, restoreResponseHint, ENPairBoxRelation.Horizontal)
            {
                VerticalPlacement = ENVerticalPlacement.Center
            };

            restoreResponseStack.Add(restoreResponseLabel);
            restoreResponseStack.Add(alarmResPairBox);
            restoreResponseStack.Add(restoreResponseErrorLabel);

            vstackcontent__.Add(alarmResponseStack);
            vstackcontent__.Add(restoreResponseStack);

            // Heading first, then the indented stack, with alarm response above restore response.
            mainPanel.Add(responseTimeLabel);
            mainPanel.Add(vstackcontent__);
        }
        
    }
    /// <summary>
    /// An exception that carries an optional message and adds no members beyond its two
    /// constructors.
    /// </summary>
    public class WrongTimeFormatException : Exception
    {
        public WrongTimeFormatException()
        {
        }

        public WrongTimeFormatException(string message) : base(message)
        {
        }
    }
}
