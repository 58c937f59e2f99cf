/*
 * Builds one editable door-exception row: a left-to-right panel holding a door picker, a schedule
 * picker, an exclude/include picker and a delete button. The door and schedule pickers are filled
 * through Nevron node-collection data bindings, and their CreateItemNode handlers turn each bound
 * model into a combo item labelled with its Description. SelectedDoor and SelectedSchedule map the
 * chosen combo item back to the model it was built from, and IsIncluded reads the third picker.
 * The door source starts empty, while the schedule source starts with one placeholder entry whose
 * Id is 0.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
  public class DoorExceptionViewHolder : BindableBase, CardHolderViewModel.IDoorExceptionItem
  {
    #region Constructors

    /// <summary>
    /// Controls are created first, then added to the panel, and only then are the data bindings
    /// attached to the combo boxes' item collections.
    /// </summary>
    public DoorExceptionViewHolder(AccessLevelItemControl parent)
    {
      this.Parent = parent;

      this.DoorDataBinding = new NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, DoorFieldModel>();

      this.MainPanel = new NStackPanel
      {
        Direction = ENHVDirection.LeftToRight,
        HorizontalPlacement = ENHorizontalPlacement.Left,
        VerticalPlacement = ENVerticalPlacement.Top,
        HorizontalSpacing = 10.Px2Dip()
      };

    this.DoorComboBox = new CComboBox
    {
      MinWidth = 300.Px2Dip(),
      MaxWidth = 300.Px2Dip(),
      Hint = SR.SelectDoorEllipsis
    };

    this.ScheduleComboBox = new CComboBox
    {
      MinWidth = 220.Px2Dip(),
      MaxWidth = 220.Px2Dip(),
      Hint = SR.SelectScheduleEllipsis
    };

      this.IncludeExcludeComboBox = new CComboBox()
      {
        MinWidth = 80.Px2Dip(),
        MaxWidth = 80.Px2Dip()
      };

      this.RemoveButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.Delete);
      this.RemoveButton.AddUserClass("Dark", false);

      // Insertion order sets the on-screen left-to-right order of the row.
      this.MainPanel.Add(this.DoorComboBox);
      this.MainPanel.Add(this.ScheduleComboBox);
      this.MainPanel.Add(this.IncludeExcludeComboBox);
      this.MainPanel.Add(this.RemoveButton);

      this.DoorDataBinding = new NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, DoorFieldModel>();
      // The handler is attached before the data source is set and RebuildTarget runs, so every
      // item built from the source gets a labelled combo item.
      this.DoorDataBinding.CreateItemNode += this.DoorDataBinding_CreateItemNode1;

      this.DoorDataBinding.DataSource = new NList<DoorFieldModel>();
      NDataBinding.SetDataBinding(this.DoorComboBox.Items, this.DoorDataBinding);
      this.DoorDataBinding.RebuildTarget();

      // AvailableSchedules is the same list used as the schedule binding's data source, so the
      // placeholder added here becomes the first combo entry.
      this.AvailableSchedules = new NList<ScheduleFieldModel>();
      this.AvailableSchedules.Add(new ScheduleFieldModel() { Id = 0, Description = SR.SelectSchedule });

      this.ScheduleDataBinding = new NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, ScheduleFieldModel>();
      this.ScheduleDataBinding.CreateItemNode += this.ScheduleDataBinding_CreateItemNode;
      this.ScheduleDataBinding.DataSource = this.AvailableSchedules;
      NDataBinding.SetDataBinding(this.ScheduleComboBox.Items, this.ScheduleDataBinding);
      this.ScheduleDataBinding.RebuildTarget();

      // Index 0 is Exclude and index 1 is Include; IsIncluded depends on this order, and the row
      // defaults to Exclude.
      this.IncludeExcludeComboBox.Items.Add(new NComboBoxItem(SR.Exclude));
      this.IncludeExcludeComboBox.Items.Add(new NComboBoxItem(SR.Include));
      this.IncludeExcludeComboBox.SelectedIndex = 0;
    }
    #endregion
    #region Properties

    public AccessLevelItemControl Parent { get; set; }
    public NStackPanel MainPanel { get; set; }

    public CComboBox DoorComboBox { get; set; }

    public CComboBox ScheduleComboBox { get; set; }

    public CComboBox IncludeExcludeComboBox { get; set; }

    public CImageButton RemoveButton { get; set; }

    /// <summary>
    /// Returns null when nothing is selected (SelectedIndex is -1); otherwise returns the
    /// DoorFieldModel bound to the selected combo item.
    /// </summary>
    public DoorFieldModel SelectedDoor
    {
      get
      {
        if (this.DoorComboBox.SelectedIndex < 0)
        {
          return null;
        }

        return NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, DoorFieldModel>.GetDataBoundItem(this.DoorComboBox.SelectedItem);
      }
    }

    /// <summary>
    /// Selecting the placeholder entry returns that Id-0 model, not null; null comes only when no
    /// entry is selected.
    /// </summary>
    public ScheduleFieldModel SelectedSchedule
    {
      get
      {
        if (this.ScheduleComboBox.SelectedIndex < 0)
        {
          return null;
        }

        return NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, ScheduleFieldModel>.GetDataBoundItem(this.ScheduleComboBox.SelectedItem);
      }
    }

    public bool IsIncluded
    {
      get
      {
        // True only for the Include entry at index 1.
        return this.IncludeExcludeComboBox.SelectedIndex == 1;
      }
    }

    public NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, DoorFieldModel> DoorDataBinding { get; set; }
    public NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, ScheduleFieldModel> ScheduleDataBinding { get; set; }
    public NList<DoorFieldModel> AvailableDoors { get; set; }

    public NList<ScheduleFieldModel> AvailableSchedules { get; set; }
     

    #endregion


    #region Private Method

    private void DoorDataBinding_CreateItemNode1(NCreateItemNodeEventArgs<NComboBoxItem, DoorFieldModel> arg)
    {
      DoorFieldModel item = arg.Item;
      arg.Node = new NComboBoxItem(item.Description);
    }

    private void ScheduleDataBinding_CreateItemNode(NCreateItemNodeEventArgs<NComboBoxItem, ScheduleFieldModel> arg)
    {
      ScheduleFieldModel item = arg.Item;
      arg.Node = new NComboBoxItem(item.Description);
    }
    #endregion
  }
}
