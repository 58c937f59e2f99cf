using System;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl
{
    /// <summary>
    /// Class that represents a access level timetable single row.
    /// </summary>
    public class AccessLevelTableRowControl : ControlBase
    {
        //Access and door items controls
        private bool creationInProgress;
        /// <summary>
        /// Used only to fetch the selected schedule's intervals in CreateIntervalPanels.
        /// </summary>
        private AccessLevelTableViewModel viewModel = new AccessLevelTableViewModel();
        private NStackPanel mainPanel;
        private NStackPanel floorGroupSymbolBoxContainer;
        private NUserPanel mondayPanel;
        private NUserPanel tuesdayPanel;
        private NUserPanel wednesdayPanel;
        private NUserPanel thursdayPanel;
        private NUserPanel fridayPanel;
        private NUserPanel saturdayPanel;
        private NUserPanel sundayPanel;
        private NUserPanel holiday1Panel;
        private NUserPanel holiday2Panel;
        private NUserPanel holiday3Panel;
        private NUserPanel holiday4Panel;
        private NUserPanel rectangleSymbol;
        private NSymbolBox floorGroupSymbolBox;
        private CComboBox scheduleComboBox;
        private CComboBox floorGroupComboBox;
        private CImageBox warningSymbol;
        private NLabel accessItemLabel;
        private NLabel scheduleLabel;
        private NStackPanel mondayToolTip;
        private NStackPanel tuesdayToolTip;
        private NStackPanel wednesdayToolTip;
        private NStackPanel thursdayToolTip;
        private NStackPanel fridayToolTip;
        private NStackPanel saturdayToolTip;
        private NStackPanel sundayToolTip;
        private NStackPanel holiday1ToolTip;
        private NStackPanel holiday2ToolTip;
        private NStackPanel holiday3ToolTip;
        private NStackPanel holiday4ToolTip;
        /// <summary>
        /// An interval ending at this value is never drawn by CreateIntervalPanels.
        /// </summary>
        private TimeSpan zeroTimeSpan = new TimeSpan(0, 0, 0);
        private TimeSpan twentyHourTimeSpan = new TimeSpan(20, 0, 0);
        /// <summary>
        /// Holds the current rectangle colour class. It changes between calls to CreateRectangle
        /// and is never reset when the panels are rebuilt.
        /// </summary>
        private string rectangleUserClass = "AccessLevelRectangleSymbol";
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccessLevelTableRowControl()
        {
            // This constructor builds the access item layout with the floor group symbol and the
            // warning symbol, but no combo boxes. AccessLevelDoorItem stays null here, so the
            // combo-related members must not be used.
            InitializeAccessComponents();
        }

        /// <summary>
        /// Construct a new door row representation.
        /// </summary>
        /// <param name="accessLevelDoorItem">Door model</param>
        public AccessLevelTableRowControl(DoorAccessLevelItemModel accessLevelDoorItem)
        {
            // The model must be assigned before the combos are created, because the combo handlers
            // and the Add*ComboBoxItem methods read it.
            AccessLevelDoorItem = accessLevelDoorItem;
            // This constructor builds the door layout with combo boxes, but no warning symbol or
            // floor group symbol. WarningSymbolVisibility and EnableFloorGroup must not be used on
            // a row created this way.
            InitializeDoorComponents();
        }
        
        //Event to be used when the selected item changes
        public event EventHandler ComboBoxChanged;

        /// <summary>
        /// Gets or sets the warning symbol visibility.
        /// </summary>
        public ENVisibility WarningSymbolVisibility
        {
            // This depends on warningSymbol, which only the parameterless constructor creates.
            get { return warningSymbol.Visibility; }
            set { warningSymbol.Visibility = value; }
        }

        /// <summary>
        /// Gets the access level's door item model.
        /// </summary>
        public DoorAccessLevelItemModel AccessLevelDoorItem { get; set; }

        /// <summary>
        /// Gets the access level's  item model.
        /// </summary>
        public AccessLevelItemModel AccessLevelItemModel { get; set; }

        /// <summary>
        /// Gets the door's model.
        /// </summary>
        public DoorFieldModel DoorModel { get; set; }

        /// <summary>
        /// Gets a list of the schedule's interval.
        /// </summary>
        public System.Collections.Generic.List<ScheduleIntervalModel> ScheduleIntervalList { get; set; }

        /// <summary>
        /// Gets a list of the available schedules.
        /// </summary>
        public System.Collections.Generic.List<Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules.ScheduleFieldModel> ScheduleList { get; set; }

        /// <summary>
        /// Gets the floor group's description
        /// </summary>
        public string FloorGroupDescription { get; set; }

        /// <summary>
        /// Gets the default floor group id
        /// </summary>
        public int? DefaultFloorGroupId { get; set; }

        /// <summary>
        /// Gets the default schedule id
        /// </summary>
        public int? DefaultScheduleId { get; set; }
        
        /// <summary>
        /// Gets the main widget
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Triggered when the schedule or floor group combo box value changes.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // Both combos share this handler and are told apart by reference.
            var comboBox = (CComboBox)arg.TargetNode;

            //If schedule combo box, update schedule item id, otherwise update floor group item id
            if (comboBox == scheduleComboBox)
            {
                if (comboBox.SelectedItem != null)
                {
                    // The Tag is expected to hold the schedule ID as an int. A cleared selection
                    // stores null.
                    AccessLevelDoorItem.ScheduleId = (int)comboBox.SelectedItem.Tag;
                }
                else
                {
                    AccessLevelDoorItem.ScheduleId = null;
                }
                
                //Create the interval panels as well if the ComboBox change is triggered by user
                if(!creationInProgress)
                    _ = CreateIntervalPanels();
            }
            else
            {
                if (comboBox.SelectedItem != null)
                {
                    AccessLevelDoorItem.FloorGroupId = (int)comboBox.SelectedItem.Tag;
                }
                else
                {
                    AccessLevelDoorItem.FloorGroupId = null;
                }
            }

            // Raised for both combos and for both selection and clearing. The sender is this row
            // and the event arguments are null.
            ComboBoxChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Create interval panels for the schedule combo box provided. It will clear any existing panel and create a new one
        /// </summary>
        public async Task CreateIntervalPanels()
        {
            //Clear the panels of any existing children to avoid duplicates
            mondayPanel.Clear();
            tuesdayPanel.Clear();
            wednesdayPanel.Clear();
            thursdayPanel.Clear();
            fridayPanel.Clear();
            saturdayPanel.Clear();
            sundayPanel.Clear();
            holiday1Panel.Clear();
            holiday2Panel.Clear();
            holiday3Panel.Clear();
            holiday4Panel.Clear();

            mondayToolTip.Clear();
            tuesdayToolTip.Clear();
            wednesdayToolTip.Clear();
            thursdayToolTip.Clear();
            fridayToolTip.Clear();
            saturdayToolTip.Clear();
            sundayToolTip.Clear();
            holiday1ToolTip.Clear();
            holiday2ToolTip.Clear();
            holiday3ToolTip.Clear();
            holiday4ToolTip.Clear();

            // Headers are added right after clearing, so each tooltip always starts with exactly
            // one child before any intervals are added.
            AddToolTipHeader();
            
            //Only add new panels if the selected schedule is not null
            if (ScheduleList != null)
            {
                // A null ScheduleId matches no schedule, which leaves the panels holding only
                // their headers.
                var selectedSchedule = ScheduleList.Find(q => q.Id == AccessLevelDoorItem.ScheduleId);

                if (selectedSchedule != null)
                {
                    // The flag is set before the await. Any combo change raised while the schedule
                    // is being fetched updates the model but does not start another rebuild.
                    creationInProgress = true;
                    // Control returns to the caller here. The panels have already been cleared and
                    // given headers, so the row shows empty days until the fetch completes.
                    try
                    {
                        var scheduleModel = await viewModel.GetScheduleAsync(selectedSchedule.Id, CancellationToken);
                    
                        foreach (var interval in scheduleModel.Intervals)
                        {
                            // Intervals with equal start and end times are skipped because they cover
                            // no time. Intervals whose end is zero are skipped as well, even though
                            // EndTime would render a zero end as "24:00".
                            if (interval.StartTime != interval.EndTime && interval.EndTime != zeroTimeSpan)
                            {
                                LoadIntervalPanels(interval);
                            }
                        }
                    }
                    finally
                    {
                        creationInProgress = false;
                    }
                }
            }
            else if (ScheduleIntervalList != null)
            {
                creationInProgress = true;
                foreach (var interval in ScheduleIntervalList)
                {
                    // Uses the same filter as the fetched-schedule branch, so both sources draw
                    // the same set of intervals.
                    if (interval.StartTime != interval.EndTime && interval.EndTime != zeroTimeSpan)
                    {
                        LoadIntervalPanels(interval);
                    }
                }
            }
            // The flag is always reset, including when no schedule matches. Only a user-driven
            // combo change can start a new rebuild.
            creationInProgress = false;
            // This must run after every interval has been added, so each tooltip's child count
            // reflects the final content.
            CheckToolTipEmptyContent();
        }

        /// <summary>
        /// Add the day header to all the tooltips
        /// </summary>
        private void AddToolTipHeader()
        {
            mondayToolTip.Add(new NLabel(SR.Monday) { TextAlignment = ENContentAlignment.MiddleCenter });
            tuesdayToolTip.Add(new NLabel(SR.Tuesday) { TextAlignment = ENContentAlignment.MiddleCenter });
            wednesdayToolTip.Add(new NLabel(SR.Wednesday) { TextAlignment = ENContentAlignment.MiddleCenter });
            thursdayToolTip.Add(new NLabel(SR.Thursday) { TextAlignment = ENContentAlignment.MiddleCenter });
            fridayToolTip.Add(new NLabel(SR.Friday) { TextAlignment = ENContentAlignment.MiddleCenter });
            saturdayToolTip.Add(new NLabel(SR.Saturday) { TextAlignment = ENContentAlignment.MiddleCenter });
            sundayToolTip.Add(new NLabel(SR.Sunday) { TextAlignment = ENContentAlignment.MiddleCenter });
            holiday1ToolTip.Add(new NLabel(SR.Holiday1) { TextAlignment = ENContentAlignment.MiddleCenter });
            holiday2ToolTip.Add(new NLabel(SR.Holiday2) { TextAlignment = ENContentAlignment.MiddleCenter });
            holiday3ToolTip.Add(new NLabel(SR.Holiday3) { TextAlignment = ENContentAlignment.MiddleCenter });
            holiday4ToolTip.Add(new NLabel(SR.Holiday4) { TextAlignment = ENContentAlignment.MiddleCenter });
        }

        /// <summary>
        /// Check the tooltips added if they are empty. If they are, they don't need to have an associated tooltip.
        /// </summary>
        private void CheckToolTipEmptyContent()
        {
            //If the tooltip has only 1 child (header) it's empty and doesn't need to be shown
            if (mondayToolTip.Count <= 1)
            {
                mondayPanel.Tooltip = null;
            }
            else
            {
                mondayPanel.Tooltip = new CTooltip(mondayToolTip);
            }
            if (tuesdayToolTip.Count <= 1)
            {
                tuesdayPanel.Tooltip = null;
            }
            else
            {
                tuesdayPanel.Tooltip = new CTooltip(tuesdayToolTip);
            }
            if (wednesdayToolTip.Count <= 1)
            {
                wednesdayPanel.Tooltip = null;
            }
            else
            {
                wednesdayPanel.Tooltip = new CTooltip(wednesdayToolTip);
            }
            if (thursdayToolTip.Count <= 1)
            {
                thursdayPanel.Tooltip = null;
            }
            else
            {
                thursdayPanel.Tooltip = new CTooltip(thursdayToolTip);
            }
            if (fridayToolTip.Count <= 1)
            {
                fridayPanel.Tooltip = null;
            }
            else
            {
                fridayPanel.Tooltip = new CTooltip(fridayToolTip);
            }
            if (saturdayToolTip.Count <= 1)
            {
                saturdayPanel.Tooltip = null;
            }
            else
            {
                saturdayPanel.Tooltip = new CTooltip(saturdayToolTip);
            }
            if (sundayToolTip.Count <= 1)
            {
                sundayPanel.Tooltip = null;
            }
            else
            {
                sundayPanel.Tooltip = new CTooltip(sundayToolTip);
            }
            if (holiday1ToolTip.Count <= 1)
            {
                holiday1Panel.Tooltip = null;
            }
            else
            {
                holiday1Panel.Tooltip = new CTooltip(holiday1ToolTip);
            }
            if (holiday2ToolTip.Count <= 1)
            {
                holiday2Panel.Tooltip = null;
            }
            else
            {
                holiday2Panel.Tooltip = new CTooltip(holiday2ToolTip);
            }
            if (holiday3ToolTip.Count <= 1)
            {
                holiday3Panel.Tooltip = null;
            }
            else
            {
                holiday3Panel.Tooltip = new CTooltip(holiday3ToolTip);
            }
            if (holiday4ToolTip.Count <= 1)
            {
                holiday4Panel.Tooltip = null;
            }
            else
            {
                holiday4Panel.Tooltip = new CTooltip(holiday4ToolTip);
            }
        }

        /// <summary>
        /// Add interval panels to the day there are active
        /// </summary>
        private void LoadIntervalPanels(ScheduleIntervalModel model)
        {
            // Only Monday rectangles request colour alternation.
            if (model.Monday)
            {
                mondayPanel.Add(CreateRectangle(model.StartTime, model.EndTime, true));
                // Times are formatted as hours and minutes. The end time goes through EndTime so
                // that midnight reads as "24:00".
                mondayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Tuesday)
            {
                tuesdayPanel.Add(CreateRectangle(model.StartTime, model.EndTime));
                tuesdayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Wednesday)
            {
                wednesdayPanel.Add(CreateRectangle(model.StartTime, model.EndTime));
                wednesdayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Thursday)
            {
                thursdayPanel.Add(CreateRectangle(model.StartTime, model.EndTime));
                thursdayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Friday)
            {
                fridayPanel.Add(CreateRectangle(model.StartTime, model.EndTime));
                fridayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Saturday)
            {
                saturdayPanel.Add(CreateRectangle(model.StartTime, model.EndTime));
                saturdayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Sunday)
            {
                sundayPanel.Add(CreateRectangle(model.StartTime, model.EndTime));
                sundayToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Holiday1)
            {
                holiday1Panel.Add(CreateRectangle(model.StartTime, model.EndTime));
                holiday1ToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Holiday2)
            {
                holiday2Panel.Add(CreateRectangle(model.StartTime, model.EndTime));
                holiday2ToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Holiday3)
            {
                holiday3Panel.Add(CreateRectangle(model.StartTime, model.EndTime));
                holiday3ToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
            if (model.Holiday4)
            {
                holiday4Panel.Add(CreateRectangle(model.StartTime, model.EndTime));
                holiday4ToolTip.Add(new NLabel(model.StartTime.ToString(@"hh\:mm") + " - " + EndTime(model.EndTime)));
            }
        }

        /// <summary>
        /// Formats an interval end for tooltips. An end of zero or exactly 86400 seconds is shown
        /// as "24:00", so an interval that runs to midnight reads as ending at the close of the day
        /// rather than at "00:00".
        /// </summary>
        private string EndTime(TimeSpan endTime)
        {
            //TimeSpan cannot have a value equal or greater than 24:00 or it will overflow
            if (endTime.TotalSeconds == 0 || endTime.TotalSeconds == 86400)
            {
                return "24:00";
            }
            return endTime.ToString(@"hh\:mm");
        }
        
        /// <summary>
        /// Set a text to be used by the access level item label
        /// </summary>
        public void SetAccessItemText(string text)
        {
            accessItemLabel.Text = text;
        }

        /// <summary>
        /// Get the text used by the access level item label
        /// </summary>
        public string GetAccessItemText()
        {
            return accessItemLabel.Text;
        }

        /// <summary>
        /// Set a text to be used by the schedule label
        /// </summary>
        public void SetScheduleText(string text)
        {
            scheduleLabel.Text = text;
        }

        /// <summary>
        /// Enable or disable the floor group symbol box and its tooltip
        /// </summary>
        public void EnableFloorGroup(bool enable)
        {
            //Replace the theme's user class with one that uses different coloring
            if (enable)
            {
                floorGroupSymbolBox.UserClass = "AccessLevelFloorGroupSymbolEnable";
                // The tooltip text is read from FloorGroupDescription when this runs. Setting that
                // description afterwards does not change a tooltip that has already been created.
                floorGroupSymbolBoxContainer.Tooltip = new CTooltip(FloorGroupDescription);
            }
            else
            {
                floorGroupSymbolBox.UserClass = "AccessLevelFloorGroupSymbolDisable";
                floorGroupSymbolBoxContainer.Tooltip = null;
            }

        }
        
        /// <summary>
        /// Add an item to the internal schedule combo box
        /// </summary>
        public void AddScheduleComboBoxItem(NComboBoxItem scheduleItem)
        {
            //When an item is added from ViewModel join process it needs to trigger the event of selection changed
            scheduleComboBox.Items.Add(scheduleItem);
            // The cast requires every item's Tag to hold an int. A null ScheduleId never equals an
            // int, so in that case nothing is preselected.
            if ((int)scheduleItem.Tag == AccessLevelDoorItem.ScheduleId)
            {
                //Save the number to know which combo item should be display when clearing the selection
                DefaultScheduleId = (int)scheduleItem.Tag;
                // The handler is detached while the preselection is made, so loading items does
                // not write the ID back, rebuild the panels, or raise ComboBoxChanged.
                scheduleComboBox.SelectedIndexChanged -= ComboBox_SelectedIndexChanged; //Disable the method
                scheduleComboBox.SelectedItem = scheduleItem;
                scheduleComboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged; //Enable method
            }
        }
        
        /// <summary>
        /// Add an item to the internal floor group combo box
        /// </summary>
        public void AddFloorGroupComboBoxItem(NComboBoxItem floorGroupItem)
        {
            //When an item is added from ViewModel join process it needs to trigger the event of selection changed
            floorGroupComboBox.Items.Add(floorGroupItem);
            // The cast requires every item's Tag to hold an int. A null FloorGroupId never equals
            // an int, so in that case nothing is preselected.
            if ((int)floorGroupItem.Tag == AccessLevelDoorItem.FloorGroupId)
            {
                //Save the number to know which combo item should be display when clearing the selection
                DefaultFloorGroupId = (int)floorGroupItem.Tag;
                // Unlike the schedule combo, the handler stays attached here. Preselecting an item
                // runs ComboBox_SelectedIndexChanged, which rewrites FloorGroupId with the same
                // value and raises ComboBoxChanged.
                floorGroupComboBox.SelectedItem = floorGroupItem;
            }
        }

        /// <summary>
        /// Create a scheduling interval to be represented in timetable
        /// </summary>
        private NUserPanel CreateRectangle(TimeSpan startTime, TimeSpan endTime, bool alternateColor = false)
        {
            //Arbitrary number that represents a day in the timetable
            int maxTimeArbitrary = 50;
            //Get the percentage according to the arbitrary number
            TimeSpan timeDifference = (endTime == zeroTimeSpan && startTime != zeroTimeSpan ? TimeSpan.FromDays(1) : endTime).Subtract(startTime);
            // Width is the share of a 1440-minute day scaled to 50 units. For example, 08:00 to
            // 14:00 is 360 minutes, giving 360 / 1440 * 50 = 12.5 units.
            double intervalWidth = ((timeDifference.TotalMinutes / 1440d) * maxTimeArbitrary);

            //Alternate between two colors for better view of the adjacent intervals
            if (alternateColor)
            {
                // The toggle lives in a field, so the colour carries over from one rectangle to
                // the next across calls. Only Monday passes alternateColor, so each Monday
                // rectangle flips the class, and the other days reuse whichever class was last
                // set.
                rectangleUserClass = rectangleUserClass == "AccessLevelRectangleSymbol" ? "AccessLevelRectangleSymbolAlternate" : "AccessLevelRectangleSymbol";
            }

            //Create the rectangle symbol according to aproximations of where the start time and endtime should be
            rectangleSymbol = new NUserPanel
            {
                X = ((startTime.TotalMinutes / 1440d) * maxTimeArbitrary) + 3.5,
                Width = intervalWidth,
                Height = 15,
                UserClass = rectangleUserClass
            };
            // The Y position is bound to the parent's height, so the 15-unit-high bar stays
            // vertically centred (half of 15 is 7.5) when the container resizes.
            rectangleSymbol.SetFx(NUserPanel.YProperty, "$Parent.Height / 2 - 7.5");

            //If the width is too small, set it to minimum to to be leave the rectangle without width and be invisible
            if (rectangleSymbol.Width < 1)
            {
                // A very short interval can scale below one unit. For example, 10 minutes gives 10
                // / 1440 * 50 ≈ 0.35, so the width is raised to 1 to keep the bar visible.
                rectangleSymbol.Width = 1;
            }
            return rectangleSymbol;
        }

        /// <summary>
        /// Update the timetable widget and intervals
        /// </summary>
        public void UpdateRow(ScheduleModel model)
        {
            // The row's label is taken from this model, independently of the schedule combo
            // selection.
            scheduleLabel.Text = model.PrimaryName;

            //Clear the panels of any existing children to avoid duplicates
            mondayPanel.Clear();
            tuesdayPanel.Clear();
            wednesdayPanel.Clear();
            thursdayPanel.Clear();
            fridayPanel.Clear();
            saturdayPanel.Clear();
            sundayPanel.Clear();
            holiday1Panel.Clear();
            holiday2Panel.Clear();
            holiday3Panel.Clear();
            holiday4Panel.Clear();
            mondayToolTip.Clear();
            tuesdayToolTip.Clear();
            wednesdayToolTip.Clear();
            thursdayToolTip.Clear();
            fridayToolTip.Clear();
            saturdayToolTip.Clear();
            sundayToolTip.Clear();
            holiday1ToolTip.Clear();
            holiday2ToolTip.Clear();
            holiday3ToolTip.Clear();
            holiday4ToolTip.Clear();

            // Each tooltip needs its header as the first child. CheckToolTipEmptyContent relies on
            // a count of 1 meaning the tooltip holds only the header.
            AddToolTipHeader();           
            if (model.Intervals != null)
            {
               foreach (var interval in model.Intervals)
               {
                    // Unlike CreateIntervalPanels, this loop applies no filter. Zero-length
                    // intervals and intervals ending at zero are drawn here, with a minimum width
                    // of 1.
                    LoadIntervalPanels(interval);
               }
            }
            CheckToolTipEmptyContent();
        }

        /// <summary>
        /// Set a specified color to the labels
        /// </summary>
        public void SetLabelColor(NColor color)
        {
            accessItemLabel.TextFill = new NColorFill(color);
            scheduleLabel.TextFill = new NColorFill(color);
        }

        /// <summary>
        /// Set or remove the selcted user class to all interval panels to set them highlighted if the corresponding row is selected
        /// </summary>
        public void ThemeSelectedIntervalContainers(bool isSelected)
        {
            // Adding and removing the class must stay symmetric, so that deselecting a row clears
            // the highlight from all eleven panels.
            if (isSelected)
            {
                mondayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                tuesdayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                thursdayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                wednesdayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                thursdayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                fridayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                saturdayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                sundayPanel.AddUserClass("AccessLevelIntervalContainerSelected");
                holiday1Panel.AddUserClass("AccessLevelIntervalContainerSelected");
                holiday2Panel.AddUserClass("AccessLevelIntervalContainerSelected");
                holiday3Panel.AddUserClass("AccessLevelIntervalContainerSelected");
                holiday4Panel.AddUserClass("AccessLevelIntervalContainerSelected");
                
                return;
            }
            mondayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            tuesdayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            thursdayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            wednesdayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            thursdayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            fridayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            saturdayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            sundayPanel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            holiday1Panel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            holiday2Panel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            holiday3Panel.RemoveUserClass("AccessLevelIntervalContainerSelected");
            holiday4Panel.RemoveUserClass("AccessLevelIntervalContainerSelected");
        }

        /// <summary>
        /// Gets and removes the schedule combo box from this widget so it can be added to another one
        /// </summary>
        public CComboBox GetScheduleComboBox()
        {
            // After this call the combo is no longer under this row. Reparenting it elsewhere
            // keeps its SelectedIndexChanged subscription, which still writes back to this row's
            // model.
            return (CComboBox)RemoveNode(scheduleComboBox);
        }
        
        /// <summary>
        /// Gets and removes the floor group combo box from this widget so it can be added to another one
        /// </summary>
        public CComboBox GetFloorGroupComboBox()
        {
            return (CComboBox)RemoveNode(floorGroupComboBox);
        }

        /// <summary>
        /// Gets and removes the warning symbol from this widget so it can be added to another one
        /// </summary>
        public NWidget GetWarningSymbol()
        {
            return RemoveNode(warningSymbol);
        }

        /// <summary>
        /// Gets and removes the access item label from this widget so it can be added to another one
        /// </summary>
        public NLabel GetAccessItemLabel()
        {
            return (NLabel)RemoveNode(accessItemLabel);
        }

        /// <summary>
        /// Gets and removes the schedule label from this widget so it can be added to another one
        /// </summary>
        public NLabel GetScheduleLabel()
        {
            return (NLabel)RemoveNode(scheduleLabel);
        }

        /// <summary>
        /// Gets and removes the floor group symbol from this widget so it can be added to another one
        /// </summary>
        public NStackPanel GetFloorGroupSymbolBox()
        {
            return (NStackPanel)RemoveNode(floorGroupSymbolBoxContainer);
        }

        /// <summary>
        /// Gets and removes the monday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetMondayPanel()
        {
            return (NUserPanel)RemoveNode(mondayPanel);
        }

        /// <summary>
        /// Gets and removes the tuesday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetTuesdayPanel()
        {
            return (NUserPanel)RemoveNode(tuesdayPanel);
        }

        /// <summary>
        /// Gets and removes the wednesday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetWednesdayPanel()
        {
            return (NUserPanel)RemoveNode(wednesdayPanel);
        }

        /// <summary>
        /// Gets and removes the thursday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetThursdayPanel()
        {
            return (NUserPanel)RemoveNode(thursdayPanel);
        }

        /// <summary>
        /// Gets and removes the friday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetFridayPanel()
        {
            return (NUserPanel)RemoveNode(fridayPanel);
        }

        /// <summary>
        /// Gets and removes the saturday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetSaturdayPanel()
        {
            return (NUserPanel)RemoveNode(saturdayPanel);
        }

        /// <summary>
        /// Gets and removes the sunday panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetSundayPanel()
        {
            return (NUserPanel)RemoveNode(sundayPanel);
        }

        /// <summary>
        /// Gets and removes the holiday 1 panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetHoliday1Panel()
        {
            return (NUserPanel)RemoveNode(holiday1Panel);
        }

        /// <summary>
        /// Gets and removes the holiday 2 panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetHoliday2Panel()
        {
            return (NUserPanel)RemoveNode(holiday2Panel);
        }

        /// <summary>
        /// Gets and removes the holiday 3 panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetHoliday3Panel()
        {
            return (NUserPanel)RemoveNode(holiday3Panel);
        }

        /// <summary>
        /// Gets and removes the holiday 4 panel from this widget so it can be added to another one
        /// </summary>
        public NUserPanel GetHoliday4Panel()
        {
            return (NUserPanel)RemoveNode(holiday4Panel);
        }

        private NWidget RemoveNode(NWidget widget)
        {
            // The widget is detached by clearing every child of its parent, so any sibling widgets
            // are removed as well. A widget with no parent is returned as it is.
            widget.ParentNode?.RemoveAllChildren();
            return widget;
        }
        
        /// <summary>
        /// Initialize the controls to show access item's timetable data
        /// </summary>
        private void InitializeAccessComponents()
        {
            //Instantiate floor group symbol box container
            mainPanel = new NStackPanel();
            floorGroupSymbolBoxContainer = new NStackPanel { UserClass = "AccessLevelFloorGroupContainer" };
            floorGroupSymbolBox = new NSymbolBox();
            // The box starts disabled and has no tooltip until EnableFloorGroup(true) is called.
            floorGroupSymbolBox.UserClass = "AccessLevelFloorGroupSymbolDisable";
            floorGroupSymbolBoxContainer.Add(floorGroupSymbolBox);

            InitializeLabels();
            InitializeIntervalPanelComponents();
            InitializeWarningComponents();
        }

        private void InitializeDoorComponents()
        {
            mainPanel = new NStackPanel();
            InitializeLabels();
            InitializeIntervalPanelComponents();
            InitializeComboBoxes();
        }

        private void InitializeIntervalPanelComponents()
        {
            //Create panels to each day's interval
            mondayPanel = new NUserPanel();
            tuesdayPanel = new NUserPanel();
            wednesdayPanel = new NUserPanel();
            thursdayPanel = new NUserPanel();
            fridayPanel = new NUserPanel();
            saturdayPanel = new NUserPanel();
            sundayPanel = new NUserPanel();
            holiday1Panel = new NUserPanel();
            holiday2Panel = new NUserPanel();
            holiday3Panel = new NUserPanel();
            holiday4Panel = new NUserPanel();

            InitializeToolTips();
        }

        /// <summary>
        /// Instatiate all the tooltips to show each day's interval
        /// </summary>
        private void InitializeToolTips()
        {
            mondayToolTip = new NStackPanel();
            tuesdayToolTip = new NStackPanel();
            wednesdayToolTip = new NStackPanel();
            thursdayToolTip = new NStackPanel();
            fridayToolTip = new NStackPanel();
            saturdayToolTip = new NStackPanel();
            sundayToolTip = new NStackPanel();
            holiday1ToolTip = new NStackPanel();
            holiday2ToolTip = new NStackPanel();
            holiday3ToolTip = new NStackPanel();
            holiday4ToolTip = new NStackPanel();
        }

        private void InitializeWarningComponents()
        {
            warningSymbol = new CImageBox(CResources.Image_Various_warning_warning_small_png)
            {
                PreferredSize = new NSize(18, 18),
                Tooltip = new CTooltip(new NLabel(SR.DoorWillNotBeAccessible)),
                Visibility =  ENVisibility.Collapsed,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };
        }

        private void InitializeLabels()
        {
            accessItemLabel = new NLabel() { UserClass = "AccessLevelTableLabel", TextAlignment = ENContentAlignment.MiddleLeft, TextWrapMode = ENTextWrapMode.NoWrap };
            scheduleLabel = new NLabel() { UserClass = "AccessLevelTableLabel", TextAlignment = ENContentAlignment.MiddleLeft, TextWrapMode = ENTextWrapMode.NoWrap };
        }

        private void InitializeComboBoxes()
        {
            scheduleComboBox = new CComboBox() { Hint = SR.SelectScheduleEllipsis, UserClass = "AccessLevelScheduleComboBox"};
            // Both combos share the same user classes, so they have the same look and popup height
            // limit.
            scheduleComboBox.AddUserClass("PopupWindowHeightLimiter");
            // Subscribed after creation. AddScheduleComboBoxItem temporarily removes and
            // reattaches this handler while preselecting an item.
            scheduleComboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;

            floorGroupComboBox = new CComboBox() { Hint = SR.SelectFloorGroupEllipsis, UserClass = "AccessLevelScheduleComboBox" };
            floorGroupComboBox.AddUserClass("PopupWindowHeightLimiter");
            floorGroupComboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }
    }
}
