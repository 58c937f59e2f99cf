/*
 * Extends the date-time box with a painted required-field marker, a nullable selection, a format
 * built from the current culture, and a popup rebuilt for each Mode. SetFormat rebuilds Format
 * when Mode, HasMinutes or HasSeconds change, and records whether the format has an AM/PM
 * designator. CreateTimeSelector reads that flag to add a period picker and switch the hours field
 * to 12-hour form. OnPopupClosed converts the hours back to 24-hour form. CreatePopupContent and
 * OnPopupClosed share lastSelectedDate: null marks a popup opened on an empty selection, which
 * shows today at midnight while open and is cleared again on close.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CDateTimeBox : NDateTimeBox
    {
        /// <summary>
        /// Registers the schema and its three properties once per type. Required affects measure
        /// and arrange; the fill and symbol are styleable and affect only display. By default the
        /// marker is a white five-point star, 7 by 7, on a red fill.
        /// </summary>
        static CDateTimeBox()
        {
            CDateTimeBoxSchema = NSchema.Create(typeof(CDateTimeBox), NDateTimeBox.NDateTimeBoxSchema);

            RequiredProperty = CDateTimeBoxSchema.AddSlot(
                "Required", typeof(bool), false);
            RequiredProperty.SetAffectsMeasure(true);
            RequiredProperty.SetAffectsArrange(true);

            RequiredBackgroundFillProperty = CDateTimeBoxSchema.AddSlot(
                "RequiredBackgroundFill", typeof(NFill),
                new NColorFill(NColor.Red));
            RequiredBackgroundFillProperty.SetStyleable(true);
            RequiredBackgroundFillProperty.SetAffectsDisplay(true);

            RequiredSymbolProperty = CDateTimeBoxSchema.AddSlot(
                "RequiredSymbol", typeof(NSymbol),
                CSymbol.Create(
                    CSymbolShape.Star5, new NSize(7, 7),
                    new NColorFill(NColor.White)));
            RequiredSymbolProperty.SetStyleable(true);
            RequiredSymbolProperty.SetAffectsDisplay(true);
        }

        #region Constructors

        /// <summary>
        /// CDateTimeTextBox ignores key, character and mouse-down input, so the value is set
        /// through the popup. lastSelectedDate starts non-null, so closing the popup clears nothing
        /// until CreatePopupContent resets it to null.
        /// </summary>
        public CDateTimeBox()
        {
            this.TextBox = new CDateTimeTextBox();
            this.Mode = ENDateTimeBoxMode.DateTimeBox;
            this.HasTodayButton = false;
            this.hasSeconds = false;
            this.hasMinutes = true;

            lastSelectedDate = DateTime.Today;

            DropDownButton.Content = new CImageBox(CResources.Image_Devices_by_schedule_calendar_normal_small_png)
            {
                PreferredSize = new NSize(20, 20),
                Padding = new NMargins(0, 0, 5, 0),
            };

            DropDownButton.SymbolBox.Visibility = ENVisibility.Collapsed;
        }

        public static readonly NSchema CDateTimeBoxSchema;
        public const double RequiredWidth = 15;
        public static readonly NProperty RequiredProperty;
        /// <summary>
        /// Clear is offered only when this is true and a date was already selected when the popup
        /// opened.
        /// </summary>
        public bool HasClear { get; set; } = true;
        public bool Required
        {
            get
            {
                return (bool)this.GetValue(RequiredProperty);
            }
            set
            {
                this.SetValue(RequiredProperty, value);
            }
        }

        public static readonly NProperty RequiredBackgroundFillProperty;
        public NFill RequiredBackgroundFill
        {
            get
            {
                return (NFill)this.GetValue(RequiredBackgroundFillProperty);
            }
            set
            {
                this.SetValue(RequiredBackgroundFillProperty, value);
            }
        }

        public static readonly NProperty RequiredSymbolProperty;
        public NSymbol RequiredSymbol
        {
            get
            {
                return (NSymbol)this.GetValue(RequiredSymbolProperty);
            }
            set
            {
                this.SetValue(RequiredSymbolProperty, value);
            }
        }

        /// <summary>
        /// With a 1-unit border and a border edge 30 high at Y 0, the marker is the rectangle (1,
        /// 1, 14, 28): it starts at x = 1, fits between the top and bottom borders, and is
        /// RequiredWidth minus the left border wide. The symbol, if any, is painted into the same
        /// rectangle.
        /// </summary>
        protected override void OnPaintBackground(NPaintVisitor visitor)
        {
            base.OnPaintBackground(visitor);

            if (Required)
            {
                NRectangle borderEdge = GetBorderEdge();
                NRectangle r = new NRectangle(1, borderEdge.Y + BorderThickness.Top, RequiredWidth - BorderThickness.Left,
                                              borderEdge.Height - BorderThickness.Top - BorderThickness.Bottom);

                visitor.SetFill(this.RequiredBackgroundFill);
                visitor.PaintRectangle(r);

                NSymbol symbol = this.RequiredSymbol;
                if (symbol != null)
                {
                    symbol.Paint(visitor, r);
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting HasMinutes or HasSeconds rebuilds Format at once. The time selector reads these
        /// flags only the next time popup content is created.
        /// </summary>
        public bool HasMinutes
        {
            get
            {
                return this.hasMinutes;
            }
            set
            {
                this.hasMinutes = value;
                this.SetFormat();
            }
        }

        public bool HasSeconds
        {
            get
            {
                return this.hasSeconds;
            }
            set
            {
                this.hasSeconds = value;
                this.SetFormat();
            }
        }

        /// <summary>
        /// DateTime.MinValue is the stored form of "no selection": null writes MinValue, and
        /// MinValue reads back as null, so MinValue itself can't be a selected date.
        /// </summary>
        public new DateTime? SelectedDate
        {
            get
            {
                if (base.SelectedDate != DateTime.MinValue)
                    return base.SelectedDate;
                else
                    return null;
            }
            set
            {
                base.SelectedDate = value ?? DateTime.MinValue;
            }
        }

        #endregion

        #region Overrides
        protected override void OnModeChanged(NValueChangeData data)
        {
            base.OnModeChanged(data);

            this.SetFormat();
        }

        /// <summary>
        /// The time part starts from LongTimePattern. In DateTimeBox and TimeBox modes, minute and
        /// second tokens are removed when their flags are off, but only where a ':' comes before
        /// them. The two-letter token goes first, because removing ':m' first would leave a stray
        /// 'm' from ':mm'. For example, 'h:mm:ss tt' with seconds off becomes 'h:mm tt', and
        /// DateTimeBox puts ShortDatePattern and a space in front. MonthBox keeps the existing
        /// Format.
        /// </summary>
        private void SetFormat()
        {
            string timePart = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;

            if (this.Mode == ENDateTimeBoxMode.DateTimeBox ||
                this.Mode == ENDateTimeBoxMode.TimeBox)
            {
                if (!this.hasMinutes)
                {
                    timePart = timePart.Replace(":mm", String.Empty).Replace(":m", String.Empty);
                }

                if (!this.hasSeconds)
                {
                    timePart = timePart.Replace(":ss", String.Empty).Replace(":s", String.Empty);
                }
            }

            if (this.Mode == ENDateTimeBoxMode.DateTimeBox)
            {
                this.Format = String.Concat(
                    DateTimeFormatInfo.CurrentInfo.ShortDatePattern, " ",
                    timePart);
            }
            else if (this.Mode == ENDateTimeBoxMode.DateBox)
            {
                this.Format = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
            }
            else if (this.Mode == ENDateTimeBoxMode.TimeBox)
            {
                this.Format = timePart;
            }

            // CreateTimeSelector uses this 'tt' check to add the period picker and limit the hours
            // field to 1–12.
            this.hasTimePeriod = this.Format.Contains("tt");
        }

        /// <summary>
        /// The base panel is kept for its style class but emptied and refilled per Mode. DateBox
        /// hooks the calendar's mouse-up and has no OK/Cancel footer. TimeBox, DateTimeBox and
        /// MonthBox end with the footer. Any other mode gets an empty panel.
        /// </summary>
        protected override NWidget CreatePopupContent()
        {
            bool showClear = false;
            var popupPanel = (NStackPanel)base.CreatePopupContent();
            popupPanel.UserClass = "CalendarPopup";
            // An empty selection is filled with today at midnight, before the selectors below are
            // built, so they have a value to show. lastSelectedDate is set to null so that
            // OnPopupClosed clears the selection again.
            if (!this.SelectedDate.HasValue)
            {
                SelectedDate = GetDefaultDateTime();
                lastSelectedDate = null;
            }
            else
                showClear = this.HasClear;

            NButtonStrip okCanelStrip = CreateOkCancelButtonStrip();
            // The localized texts are applied only when there are exactly two predefined buttons,
            // and each one's first child is cast to NLabel.
            if (okCanelStrip.GetPredefinedButtonsStack()?.Count == 2)
            {
                ((NLabel)okCanelStrip.GetPredefinedButtonsStack()[0].GetFirstChild()).Text = SR.Ok;
                ((NLabel)(okCanelStrip.GetPredefinedButtonsStack()[1].GetFirstChild())).Text = SR.Cancel;
            }
            NStackPanel okCancelWrapper = new NStackPanel
            {
                UserClass = "Footer"
            };
            okCancelWrapper.Add(okCanelStrip);

            popupPanel.Clear();

            switch (this.Mode)
            {
                case ENDateTimeBoxMode.DateBox:
                    NCalendar calendar = CreateCalendar();
                    calendar.MouseUp += this.OnCalendarMouseUp;
                    popupPanel.Add(calendar);

                    if (this.HasTodayButton)
                    {
                        popupPanel.Add(CreateTodayButton());
                    }

                    if (showClear)
                    {
                        popupPanel.Add(CreateClearButton());
                    }

                    break;
                case ENDateTimeBoxMode.TimeBox:
                    popupPanel.Add(this.CreateTimeSelector());

                    if (showClear)
                    {
                        popupPanel.Add(CreateClearButton());
                    }
                    popupPanel.Add(okCancelWrapper);
                    break;
                case ENDateTimeBoxMode.DateTimeBox:
                    popupPanel.Add(CreateCalendar());
                    popupPanel.Add(this.CreateTimeSelector());

                    if (this.HasTodayButton)
                    {
                        popupPanel.Add(CreateTodayButton());
                    }

                    if (showClear)
                    {
                        popupPanel.Add(CreateClearButton());
                    }
                    popupPanel.Add(okCancelWrapper);
                    break;
                case ENDateTimeBoxMode.MonthBox:
                    popupPanel.Add(this.CreateMonthAndYearSelector());

                    if (showClear)
                    {
                        popupPanel.Add(CreateClearButton());
                    }
                    popupPanel.Add(okCancelWrapper);

                    break;
            }

            return popupPanel;
        }

        /// <summary>
        /// On click, the current date, or the previous one if none, is kept in lastSelectedDate.
        /// The selection then becomes null and the popup closes. When a date was set,
        /// lastSelectedDate now holds it, so OnPopupClosed skips its reset branch.
        /// </summary>
        protected NStackPanel CreateClearButton()
        {
            NStackPanel pane = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Right
            };
            pane.UserClass = "Footer";
            CSecondaryButton clear = new CSecondaryButton(SR.Clear)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left
            };
            pane.Add(clear);
            clear.Click += (NEventArgs args) =>
            {
                this.lastSelectedDate = this.SelectedDate ?? this.lastSelectedDate;
                this.SelectedDate = null;
                this.ClosePopup();
            };
            return pane;
        }

        protected override NCalendar CreateCalendar()
        {
            NCalendar calendar = base.CreateCalendar();

            calendar.Header.PrevPageButton.SymbolBox.Visibility = ENVisibility.Collapsed;
            calendar.Header.NextPageButton.SymbolBox.Visibility = ENVisibility.Collapsed;
            calendar.Header.PrevPageButton.Content = new NImageBox(CResources.Image_Various_chevron_left_normal_small_png) { PreferredSize = new NSize(10, 10) };
            calendar.Header.NextPageButton.Content = new NImageBox(CResources.Image_Various_chevron_right_normal_png) { PreferredSize = new NSize(10, 10) };
            return calendar;
        }

        /// <summary>
        /// Acts only while the year picker is visible: the header title becomes the first and last
        /// year cells' texts joined by ' - '.
        /// </summary>
        private void TitleButton_Changed(NEventArgs arg)
        {
            var calendar = arg.CurrentTargetNode.GetFirstAncestor<NCalendar>();
            if (((NSingleVisiblePanel)calendar.Content).VisibleElement == calendar.YearPicker)
            {
                var first = ((NLabel)((NYearPickerCell)calendar.YearPicker.GetFirstChild()).Content).Text;
                var last = ((NLabel)((NYearPickerCell)calendar.YearPicker.GetLastChild()).Content).Text;
                ((NLabel)calendar.Header.TitleButton.Content).Text = first + " - " + last;
            }
        }

        private DateTime GetDefaultDateTime()
        {
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                 00, 00, 00);
        }


        protected override void OnSelectedDateChanged(NValueChangeData data)
        {
            base.OnSelectedDateChanged(data);
        }

        /// <summary>
        /// A null lastSelectedDate means the popup opened on an empty selection. In that case the
        /// shown value moves into lastSelectedDate and the selection is cleared. If a period picker
        /// exists, the hours range is first widened to 0–23 so the PM values 13–23 fit. Then PM
        /// adds 12 except at 12 (3 PM becomes 15), 12 AM becomes 0, and other AM hours stay as they
        /// are.
        /// </summary>
        protected override void OnPopupClosed()
        {
            if (!lastSelectedDate.HasValue)
            {
                lastSelectedDate = this.SelectedDate;
                SelectedDate = null;
            }
            if (periodComboBox != null)
            {
                hoursNumericUpDown.Maximum = 23;
                hoursNumericUpDown.Minimum = 0;
            }
            if (periodComboBox?.SelectedIndex == 1 &&
                hoursNumericUpDown.Value != 12)
            {
                hoursNumericUpDown.Value += 12;
            }
            else if (periodComboBox?.SelectedIndex == 0 &&
                hoursNumericUpDown.Value == 12)
            {
                hoursNumericUpDown.Value = 0;
            }
            base.OnPopupClosed();
        }

        /// <summary>
        /// The base content holds pair boxes: the first holds hours, the second-to-last minutes and
        /// the last seconds, each field inside Box2. Each field gets a style class and is detached
        /// from its parent. It is then wrapped in a new pair box with a localized label above it
        /// and put back into Box2. Box1 is collapsed and Box2 left-aligned.
        /// </summary>
        protected override NWidget CreateTimeSelector()
        {
            this.timeSelectorContentHolder = (NContentHolder)base.CreateTimeSelector();

            timeSelectorContentHolder.AddUserClass("TimeSelectorContentHolder");
            this.hoursNumericUpDown = (NNumericUpDown)((NContentHolder)((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(0)).Box2).Content;
            this.hoursNumericUpDown.AddUserClass("CalendarNumericUpDown");
            this.hoursNumericUpDown.ParentNode.RemoveChild(this.hoursNumericUpDown);

            var hour = new NPairBox(new NLabel(SR.Hrs) { TextAlignment = ENContentAlignment.MiddleCenter }, hoursNumericUpDown) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2 };
            ((NContentHolder)((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(0)).Box2).Content = hour;
            ((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(0)).Box2.HorizontalPlacement = ENHorizontalPlacement.Left;

            ((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(0)).Box1.Visibility = ENVisibility.Collapsed;

            ((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(this.timeSelectorContentHolder.Content.GetChildrenCount() - 2)).Box1.Visibility = ENVisibility.Collapsed;
            ((NPairBox)this.timeSelectorContentHolder.Content.GetLastChild()).Box1.Visibility = ENVisibility.Collapsed;
            var minutesElement = ((NContentHolder)((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(this.timeSelectorContentHolder.Content.GetChildrenCount() - 2)).Box2).Content;
            minutesElement.AddUserClass("CalendarNumericUpDown");
            minutesElement.ParentNode.RemoveChild(minutesElement);
            var min = new NPairBox(new NLabel(SR.Min) { TextAlignment = ENContentAlignment.MiddleCenter }, minutesElement) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2 };
            ((NContentHolder)((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(this.timeSelectorContentHolder.Content.GetChildrenCount() - 2)).Box2).Content = min;

            ((NPairBox)this.timeSelectorContentHolder.Content.GetChildAt(this.timeSelectorContentHolder.Content.GetChildrenCount() - 2)).Box2.HorizontalPlacement = ENHorizontalPlacement.Left;

            var secondsElement = ((NContentHolder)((NPairBox)this.timeSelectorContentHolder.Content.GetLastChild()).Box2).Content;
            secondsElement.AddUserClass("CalendarNumericUpDown");
            secondsElement.ParentNode.RemoveChild(secondsElement);
            var sec = new NPairBox(new NLabel(SR.Sec) { TextAlignment = ENContentAlignment.MiddleCenter }, secondsElement) { BoxesRelation = ENPairBoxRelation.Box1AboveBox2 };
            ((NContentHolder)((NPairBox)this.timeSelectorContentHolder.Content.GetLastChild()).Box2).Content = sec;

            ((NPairBox)this.timeSelectorContentHolder.Content.GetLastChild()).Box2.HorizontalPlacement = ENHorizontalPlacement.Left;

            // Unused minute and second rows are collapsed before the period picker is appended.
            // Appending it would shift the last-child and count − 2 positions used here.
            if (timeSelectorContentHolder.Content is NStackPanel timePickerPanel)
            {
                timePickerPanel.Direction = ENHVDirection.TopToBottom;
                timePickerPanel.FillMode = ENStackFillMode.None;
                timePickerPanel.FitMode = ENStackFitMode.None;
                timePickerPanel.UserClass = "TimePickerPanel";
                if (!this.HasSeconds)
                {
                    ((NWidget)timePickerPanel.GetLastChild()).Visibility = ENVisibility.Collapsed;
                }
                if (!this.HasMinutes)
                {
                    ((NWidget)timePickerPanel.GetChildAt(timePickerPanel.GetChildrenCount() - 2)).Visibility = ENVisibility.Collapsed;
                }
                // The hours convert to 12-hour form: 15 becomes 3 PM, 0 becomes 12 AM, 12 stays 12
                // PM, and 1–11 keep the default AM. The 1–12 range is set only afterwards, since 0
                // and values above 12 lie outside it.
                if (this.hasTimePeriod)
                {
                    timePickerPanel.Add(CreateTimePeriodPicker());

                    if (hoursNumericUpDown.Value > 12)
                    {
                        hoursNumericUpDown.Value -= 12;
                        periodComboBox.SelectedIndex = 1;
                    }
                    else if (hoursNumericUpDown.Value == 0)
                    {
                        hoursNumericUpDown.Value = 12;
                        periodComboBox.SelectedIndex = 0;
                    }
                    else if (hoursNumericUpDown.Value == 12)
                    {
                        hoursNumericUpDown.Value = 12;
                        periodComboBox.SelectedIndex = 1;
                    }

                    this.hoursNumericUpDown.Maximum = 12;
                    this.hoursNumericUpDown.Minimum = 1;
                }
            }

            return (NWidget)this.timeSelectorContentHolder;
        }

        NContentHolder timeSelectorContentHolder;

        /// <summary>
        /// periodComboBox stays null until a 12-hour selector is built; OnPopupClosed uses that to
        /// decide whether to convert hoursNumericUpDown back.
        /// </summary>
        CComboBox periodComboBox;
        NNumericUpDown hoursNumericUpDown;
        /// <summary>
        /// AM is index 0 and PM index 1, which are the indices that CreateTimeSelector and
        /// OnPopupClosed test.
        /// </summary>
        private CComboBox CreateTimePeriodPicker()
        {
            periodComboBox = new CComboBox
            {
                UserClass = "CalendarPeriodComboBox",
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            NComboBoxItem amPeriod = new NComboBoxItem(SR.Am) { };
            NComboBoxItem pmPeriod = new NComboBoxItem(SR.Pm) { };
            periodComboBox.Items.Add(amPeriod);
            periodComboBox.Items.Add(pmPeriod);

            periodComboBox.SelectedIndex = 0;

            return periodComboBox;
        }
        #endregion
        /// <summary>
        /// Runs after every paint. While nothing is selected, the text is emptied and Format is
        /// shown as the hint. It is skipped when the content area has no width or Format is empty.
        /// </summary>
        protected override void OnPostPaint(NPaintVisitor visitor)
        {
            base.OnPostPaint(visitor);

            if (GetContentEdge().Width <= 0)
                return;

            if (!String.IsNullOrEmpty(this.Format))
            {
                if (!this.SelectedDate.HasValue)
                {
                    this.TextBox.Text = String.Empty;
                    this.TextBox.Hint = this.Format;
                }
            }
        }

        /// <summary>
        /// Null only from a popup opened on an empty selection until its close; otherwise it holds
        /// a previously selected or cleared date.
        /// </summary>
        DateTime? lastSelectedDate;
        private bool hasSeconds;
        private bool hasMinutes;
        private bool hasTimePeriod;
    }
}
