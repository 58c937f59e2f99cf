/*
 * Builds a door selection table whose rows each carry a warning icon when the door needs an
 * update, a selection checkbox, and the door's name, site and connection. Selected door IDs are
 * kept in the shared EncoderListViewModel, so they survive each rebuild of the table body. Ticking
 * or unticking a box rebuilds the rows. While any door is selected, only doors in the clicked
 * door's timezone are shown; once nothing is selected, every door is shown again.
 */
using Nevron.Nov.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Door.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls.ScheduleControl
{
    public class EncoderTableControl : ControlBase
    {
        /// <summary>
        /// Shared with the caller. Its SelectedDoorID collection is read when each checkbox is
        /// built and changed on every click.
        /// </summary>
        public EncoderListViewModel viewModel = null;
        private bool isWindowView;
        private CTable table;
        /// <summary>
        /// Builds a fresh view model around the given door list. TableBody and TableHeader are not
        /// handed over on this path.
        /// </summary>
        public EncoderTableControl(IEnumerable<DoorItemListModel> doorItemModel)
        {
            this.viewModel = new EncoderListViewModel();
            this.viewModel.DoorItemModel = doorItemModel;
            this.InitializeComponents();
            isWindowView = true;
        }
        /// <summary>
        /// The table is created inside InitializeComponents, so its body and header can only be
        /// passed to the view model after that call.
        /// </summary>
        public EncoderTableControl(EncoderListViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            this.viewModel.TableBody = this.table.Body;
            this.viewModel.TableHeader = this.table.Header;
            isWindowView = true;
        }
        public override Nevron.Nov.UI.NWidget GetWidget()
        {
            return this.table;
        }

        public void InitializeComponents()
        {
            // The table is kept in a field by LoadEncoderlist, so the returned widget is not
            // needed here.
            _ = this.LoadEncoderlist();
        }

        private CImageBox CreateIcon()
        {
            NSize iconSize = new NSize(18, 18);
            var image = new CImageBox(Resources.CResources.Image_Various_warning_warning_small_png);
            image.PreferredSize = iconSize;
            image.MinSize = iconSize;
            return image;
        }

        protected Nevron.Nov.UI.NWidget LoadEncoderlist()
        {

                this.table = new CTable
                {
                    UserClass = "TableBorders",
                    BorderThickness = new Nevron.Nov.Graphics.NMargins(1)
                };

                // Caps the table's height at its parent's height through a bound expression rather
                // than a fixed number.
                this.table.SetFx("MaxHeight", "$Parent.Height");

                CTableHeaderCell iconHeader = new CTableHeaderCell("*") { MinWidth = 50, MaxWidth = 50 };
                CTableHeaderCell doors = new CTableHeaderCell(SR.Doors) { MinWidth = 260 };
                CTableHeaderCell site = new CTableHeaderCell(SR.Sites) { MinWidth = 260 };
                CTableHeaderCell connections = new CTableHeaderCell(SR.Connections) { MinWidth = 260 };

                // Adds five header columns, which match the five values passed for each row below.
                this.table.Header.Add(iconHeader, SR.Select, doors, site, connections);

                // With no door list, a single blank placeholder row is added instead.
                if (this.viewModel.DoorItemModel == null)
                {
                    this.table.Add(null, null, " ", " ", " ");
                }
                else
                {
                    foreach (var doorItem in this.viewModel.DoorItemModel)
                    {
                        // The checkbox tag packs "ID,TimezoneID". For example, ID 42 in timezone
                        // "TZ1" gives "42,TZ1", which the click handler splits again.
                        this.table.Add(doorItem.UpdateRequired == 1 ? CreateIcon() : null, CreateCheckbox(doorItem.ID.ToString() + "," + doorItem.TimezoneID), doorItem.Name, doorItem.SiteName, doorItem.ConnectionName);
                    }
                }
           
            return this.table;
        }

        private Nevron.Nov.UI.NWidget CreateCheckbox(string doorIdTimeZone)
        {
            // Process Selection checkbox
            var checkBox = new Nevron.Nov.UI.NCheckBox();
            checkBox.Tag = doorIdTimeZone;
            // Reads only the ID part of the tag, so "42,TZ1" is checked when "42" is in
            // SelectedDoorID. This restores tick state after each rebuild.
            checkBox.Checked = viewModel.SelectedDoorID.Contains(doorIdTimeZone.Split(',')[0]);
            checkBox.Click += Checkbox_Click;
            return checkBox;
        }

        private void Checkbox_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            Nevron.Nov.UI.NCheckBox checkbox = (Nevron.Nov.UI.NCheckBox)arg.CurrentTargetNode;
            // Index 0 is the door ID and index 1 is the timezone, following the format built in
            // LoadEncoderlist.
            string[] idTimeZone = checkbox.Tag.ToString().Split(',');
            if (checkbox.Checked)
            {
                this.viewModel.SelectedDoorID.Add(idTimeZone[0]);
            }
            else
            {
                this.viewModel.SelectedDoorID.Remove(idTimeZone[0]);
            }
            // Rebuilds the rows around the timezone of the door that was just clicked.
            this.UpdateEncoderTable(idTimeZone[1]);
        }

        private void UpdateEncoderTable(string timeZone)
        {
            // Only the body is cleared, so the header row stays. Every checkbox is recreated and
            // gets its state from SelectedDoorID.
            this.table.Body.Clear();
            // Lower-cases both sides, so "TZ1" and "tz1" match.
            var filterItems = this.viewModel.DoorItemModel.Where((item) => item.TimezoneID.ToLower() == timeZone.ToLower());
            IEnumerable<DoorItemListModel> items = null;
            // After ticking a door in "A", only "A" doors stay listed. After unticking the last
            // selected door, the count is 0 and the full list returns.
            if (this.viewModel.SelectedDoorID.Count > 0)
            {
                items = filterItems;
            }
            else
            {
                items = this.viewModel.DoorItemModel;
            }
            foreach (var doorItem in items)
            {
                this.table.Add(doorItem.UpdateRequired == 1 ? CreateIcon() : null, CreateCheckbox(doorItem.ID.ToString() + "," + doorItem.TimezoneID), doorItem.Name, doorItem.SiteName, doorItem.ConnectionName);
            }
        }
    }
}
