/*
 * Groups toggle buttons so that at most one of them stays checked. The params constructor puts the
 * items into a vertical stack inside a horizontal stack, which becomes the single Content child,
 * and routes each item's CheckedChanged to one handler. Checking an item records it as
 * SelectedItem and unchecks all the others. Measure and arrange go only through Content. Only the
 * params constructor sets the items list, which SelectedItem and the handler need.
 */
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CSingleSelectionButtonGroup : NToggleButtonGroupBase<CSingleSelectionButton>
  {
    public static readonly NSchema CSingleSelectionButtonGroupSchema;
    public static readonly NChild ContentChild;

    NStackPanel mainLayout;
    NStackPanel mainLayoutContainer;
    IList<CSingleSelectionButton> items;

    /// <summary>
    /// Maps the base SelectedIndex into the items list and returns null for -1 or any out-of-range
    /// index. Setting null, or an item not in the list, stores -1.
    /// </summary>
    public CSingleSelectionButton SelectedItem
    {
      get
      {
        if (base.SelectedIndex >= 0 && base.SelectedIndex < items.Count)
        {
          return items[SelectedIndex];
        }
        return null;
      }
      set
      {
        SelectedIndex = value == null ? -1 : items.IndexOf(value);
      }
    }

    public NWidget Content
    {
      get { return (NWidget)GetChild(ContentChild); }
      set { SetChild(ContentChild, value); }
    }

    static CSingleSelectionButtonGroup()
    {
      CSingleSelectionButtonGroupSchema = NSchema.Create(typeof(CSingleSelectionButtonGroup), NToggleButtonGroupBaseSchema);
      // MakeContainer and the nullable Content child let the group host one arbitrary widget.
      CSingleSelectionButtonGroupSchema.MakeContainer();

      ContentChild = CSingleSelectionButtonGroupSchema.AddChild("Content", NWidget.NWidgetSchema.DomType);
      ContentChild.SetNullable(true);
    }
    public CSingleSelectionButtonGroup(params CSingleSelectionButton[] items) : this()
    {
      this.items = items;
      BindItems();
    }
    public CSingleSelectionButtonGroup() : base()
    {
      // Uniform maximum sizes make every button as wide and as tall as the largest one.
      mainLayout = new NStackPanel
      {
        Direction = ENHVDirection.TopToBottom,
        UniformHeights = ENUniformSize.Max,
        UniformWidths = ENUniformSize.Max
      };
      mainLayoutContainer = new NStackPanel
      {
        Direction = ENHVDirection.LeftToRight
      };
      mainLayoutContainer.Add(mainLayout);
      Content = mainLayoutContainer;
    }

    private void BindItems()
    {
      foreach (var item in items)
      {
        mainLayout.Add(item);
        item.CheckedChanged += Item_CheckedChanged;
      }
    }

    /// <summary>
    /// SelectedItem is set before the others are unchecked. Those unchecks call this handler again
    /// with false, and each such call finds a different selected item and does nothing.
    /// </summary>
    private void Item_CheckedChanged(NValueChangeEventArgs arg)
    {
      CSingleSelectionButton changedItem = (CSingleSelectionButton)arg.CurrentTargetNode;
      if ((bool)arg.NewValue)
      {
        SelectedItem = changedItem;
        foreach (var item in items)
        {
          if (changedItem != item) { item.Checked = false; }
        }
      }
      else
      {
        if (SelectedItem == changedItem)
        {
          var anotherSelectedItem = items.Where(i => changedItem == i).FirstOrDefault();
          if (anotherSelectedItem != null)
          {
            anotherSelectedItem.Checked = true;
          }
        }
      }
    }

    /// <summary>
    /// Gives the whole content area to Content without calling the base arrange; with no content,
    /// nothing is arranged.
    /// </summary>
    protected override void ArrangeContent(NRectangle ca)
    {
      var content = this.Content;
      if (content == null)
      {
        return;
      }
      content.ArrangeSlot = ca;
    }

    /// <summary>
    /// Sizes the group to its content's measure, falling back to the base only when Content is
    /// null.
    /// </summary>
    protected override NSize MeasureContent(bool defaultMeasure)
    {
      var content = Content;
      if (content == null)
      {
        return base.MeasureContent(defaultMeasure);
      }
      return content.GetMeasure(defaultMeasure);
    }
  }
}
