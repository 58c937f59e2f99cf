/*
 * Picks a Telerik tree template for each watch-list configuration node. Header nodes of type
 * Panel, or with children, get the root template. Other headers get null, non-header nodes get the
 * child template, and any other item type gets null.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.UserControls.Events
{
  public class ComponentTemplateSelector : DataTemplateSelector
  {
    public HierarchicalDataTemplate RootElementTemplate { get; set; }
    public HierarchicalDataTemplate ChildElementTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      base.SelectTemplate(item, container);

      if (item is WatchListConfigWindowTreeviewItem)
      {
        var node = item as WatchListConfigWindowTreeviewItem;
        if (node.IsHeader)
        {
          if (node.Type == ComponentType.Panel)
            return RootElementTemplate;
            
          // A null Children list counts as having no children, so it is checked before Count.
          if (node.Children != null && node.Children.Count > 0)
            return RootElementTemplate;
                
          return null;
        }
            
        return ChildElementTemplate;
      }
      return null;
    }
  }
}
