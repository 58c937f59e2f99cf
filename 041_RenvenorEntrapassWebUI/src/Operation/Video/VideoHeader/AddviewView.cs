/*
 * Builds an "Add as View" tab whose center shows a naming control and whose bottom holds Save and
 * Cancel buttons. The constructor creates the naming control first, then builds the button strip
 * and a separate dock panel of primary and secondary language text boxes. Both buttons only raise
 * the Close event and pass on the click arguments. Nothing in this class reads the text boxes or
 * the naming control.
 */
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoHeader
{
    public class AddviewView : TabViewBase
    {
        private NamingControl addViewControl;
        private NDockPanel mainPanel;
        private NStackPanel bottomPanel;
        /// <summary>
        /// Exposed so an owner can reach the same Cancel instance that sits in the bottom strip,
        /// for example to style or subscribe to it.
        /// </summary>
        public CSecondaryButton CancelButton { get; private set; }

        CTextBox primaryLanguageTextBox;
        CTextBox secondaryLanguageTextBox;

        /// <summary>
        /// The base receives the tab title. Scrolling is turned off, then both build steps run, so
        /// GetCenterWidget and GetBottomWidget return built widgets as soon as construction ends.
        /// </summary>
        public AddviewView() : base("Add as View")
        {
            IsScrollable = false;
            InitalizeControls();
            InitializeComponents();
        }

        /// <summary>
        /// Raised by both Save and Cancel with the original click arguments. Subscribers cannot
        /// tell which button fired except through those arguments.
        /// </summary>
        public event EventHandler<NEventArgs> Close;

        private void InitalizeControls()
        {
            // The control is stacked top to bottom, has an empty initial text and uses automatic
            // max length. Its widget, not mainPanel, is what GetCenterWidget returns.
            addViewControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom, string.Empty, true, MaxLengthType.Auto));
        }

        /// <summary>
        /// Only closes. Saving, if any, is left to the Close subscriber.
        /// </summary>
        private void SaveButton_Click(NEventArgs arg)
        {
            Close?.Invoke(this, arg);
        }

        private void CancelButton_Click(NEventArgs arg)
        {
            Close?.Invoke(this, arg);
        }

        public override NWidget GetCenterWidget()
        {
            return addViewControl.GetWidget();
        }
        public override NWidget GetBottomWidget()
        {
            return bottomPanel;
        }
        private void InitializeComponents()
        {
            // Right-to-left direction means the first child added, Cancel, ends up rightmost and
            // Save sits to its left.
            bottomPanel = new NStackPanel
            {
                Direction = ENHVDirection.RightToLeft,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
            };

            var saveButton = new NButton(SR.Save)
            {
                MinHeight = 28,
                MaxHeight = 28
            };
            var cancelButton = new CSecondaryButton(SR.Cancel)
            {
                MinHeight = 28,
                MaxHeight = 28
            };
            CancelButton = cancelButton;

            saveButton.Click += SaveButton_Click;
            cancelButton.Click += CancelButton_Click;
            bottomPanel.Add(cancelButton);
            bottomPanel.Add(saveButton);

            var primaryLanguageLabel = new NLabel(SR.PrimaryLanguage);
            primaryLanguageTextBox = new CTextBox();

            var secondaryLanguageLabel = new NLabel(SR.SecondaryLanguage);
            // The secondary box shows the primary view-name text as its hint when empty.
            secondaryLanguageTextBox = new CTextBox { Hint = SR.PrimaryLanguageViewName };

            var viewNameBox1 = new NPairBox() { Box1 = primaryLanguageLabel, Box2 = primaryLanguageTextBox };
            var viewNameBox2 = new NPairBox() { Box1 = secondaryLanguageLabel, Box2 = secondaryLanguageTextBox };

            var viewNameBox = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                Margins = new NMargins(30, 30, 30, 15)
            };
            viewNameBox.Add(viewNameBox1);
            viewNameBox.Add(viewNameBox2);

            // Docks the buttons at the bottom and the language fields in the center.
            mainPanel = new NDockPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };
            mainPanel.Add(bottomPanel, ENDockArea.Bottom);
            mainPanel.Add(viewNameBox, ENDockArea.Center);
        }
    }
}
