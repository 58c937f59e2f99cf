/*
 * Builds the context menu for an icon placed on a map: a default double-click action submenu, a
 * pointer-position submenu and a remove entry. BuildContextMenu creates this fixed structure once
 * and keeps the items in properties. Update then refills the double-click submenu for the given
 * map object and moves the check-mark icon to its current double-click action and orientation.
 * Update writes to DefaultAction and to the four direction items, so BuildContextMenu must have
 * run first.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
    using Renvenor.Entrapass.Web.Configuration;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
    using Renvenor.Entrapass.Web.UI.Resources;

    #endregion

    public class MapObjectModelContextMenu: ContextMenuBase
    {
        /// <summary>
        /// Its child list is empty at build time; each Update replaces it or sets it to null.
        /// </summary>
        public ContextMenuItemModel DefaultAction { get; private set; }
        public ContextMenuItemModel PointerPosition { get; private set; }
        public ContextMenuItemModel RemoveIcon { get; private set; }
        public ContextMenuItemModel Top { get; private set; }
        public ContextMenuItemModel Bottom { get; private set; }
        public ContextMenuItemModel Left { get; private set; }
        public ContextMenuItemModel Right { get; private set; }


        protected override void BuildContextMenu()
        {
            // Top, Bottom, Left and Right start with no icon; Update puts the check mark on the
            // one that matches the map object's orientation.
            this.ContextMenu = new List<ContextMenuItemModelBase>();

            this.Top = new ContextMenuItemModel(SR.Top)
            {
                Icon = string.Empty,
                Tag = MapObjectModelCommandType.Top,
                Enabled = true
            };

            this.Bottom = new ContextMenuItemModel(SR.Bottom)
            {
                Icon = string.Empty,
                Tag = MapObjectModelCommandType.Bottom,
                Enabled = true
            };

            this.Left = new ContextMenuItemModel(SR.Left)
            {
                Icon = string.Empty,
                Tag = MapObjectModelCommandType.Left,
                Enabled = true
            };

            this.Right = new ContextMenuItemModel(SR.Right)
            {
                Icon = string.Empty,
                Tag = MapObjectModelCommandType.Right,
                Enabled = true
            };

            this.DefaultAction = new ContextMenuItemModel(SR.DefaultDoubleClickAction)
            {
                ChildItems = new List<ContextMenuItemModel>(),
                Icon = new CImageBoxVariable(CResources.Image_Various_double_click_normal_small_png)
                {
                    InverseImage = CResources.Image_Various_double_click_inverse_small_png
                },
                Enabled = true
            };

            // The four direction items are the same objects held in the properties above, so
            // Update changes their icons in place inside this submenu.
            this.PointerPosition = new ContextMenuItemModel(SR.PointerPosition)
            {
                ChildItems = new List<ContextMenuItemModel>
                {
                    this.Top,
                    this.Bottom,
                    this.Left,
                    this.Right,
                },
                Icon = new CImageBoxVariable(CResources.Image_Various_pointer_position_normal_small_png)
                {
                    InverseImage = CResources.Image_Various_pointer_position_inverse_small_png
                },
                Enabled = true
            };

            this.RemoveIcon = new ContextMenuItemModel(SR.RemoveIcon)
            {
                Icon = new CImageBoxVariable(CResources.Image_Various_remove_normal_small_png)
                {
                    InverseImage = CResources.Image_Various_remove_inverse_small_png
                },
                Tag = MapObjectModelCommandType.Remove,
                Enabled = true
            };

            this.ContextMenu.Add(this.DefaultAction);
            this.ContextMenu.Add(this.PointerPosition);
            this.ContextMenu.Add(this.RemoveIcon);
        }

        /// <summary>
        /// Both arguments must be non-null: map is dereferenced at once, and Where throws on a null
        /// sequence.
        /// </summary>
        public void Update(MapObjectModel map, IEnumerable<MapDblClickDefinitionModel> mapDblClickDefinitions)
        {
            // Component is converted to int so it can be compared with each definition's
            // DblClickObject.
            int component = (int)map.Component;

            // The None entry is always first in the list, and the Count == 1 test below relies on
            // that.
            var operationAction = new ContextMenuItemModel(SR.None)
            {
                Icon = string.Empty,
                Tag = MapObjectModelCommandType.None,
                Enabled = true
            };

            var fullStatus = new ContextMenuItemModel(SR.FullStatus)
            {
                Icon = string.Empty,
                Tag = MapObjectModelCommandType.FullStatus,
                Enabled = true
            };

            var dblCLickActions = new List<ContextMenuItemModel> { operationAction };

            // Only definitions for this object's component type become entries, each tagged with
            // its DblClickCode so the check-mark search below can match map.DoubleClick against
            // it.
            var doubleClickOptions = mapDblClickDefinitions.Where(def => def.DblClickObject == component);
            foreach (MapDblClickDefinitionModel mapDblClickCommands in doubleClickOptions)
            {
                var menuItemProperties = new ContextMenuItemModel(mapDblClickCommands.DblClickName)
                {
                    Tag = mapDblClickCommands.DblClickCode,
                    Enabled = true,
                    Visibility = ENVisibility.Visible
                };

                dblCLickActions.Add(menuItemProperties);
            }

            // Full status is offered for intrusion partitions other than alarm areas and for every
            // component type not listed; the CCTV tour, playlist, alarm panel and device types get
            // no full-status entry.
            switch (map.Component)
            {
                case ComponentType.IntrusionPartition:
                    if (map.SubComponent != SubComponentType.AlarmArea)
                    {
                        dblCLickActions.Add(fullStatus);
                    }

                    break;
                case ComponentType.CctvTour:
                case ComponentType.CctvPlaylist:
                    break;
                case ComponentType.CctvAlarmPanel:
                case ComponentType.CctvDevice:
                    break;
                default:
                    dblCLickActions.Add(fullStatus);
                    break;
            }

            // Marks the current double-click action with the check icon. A value of 0 selects None
            // and 2 selects full status directly; any other value is matched against the entries'
            // Tags, and only the first match is marked.
            switch (map.DoubleClick)
            {
                case 0:
                    operationAction.Icon = new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png)
                    {
                        InverseImage = CResources.Image_Various_ok_inverse_small_png
                    };
                    break;
                case 2:
                    fullStatus.Icon = new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png)
                    {
                        InverseImage = CResources.Image_Various_ok_inverse_small_png
                    };
                    break;
                default:
                    {
                        foreach (ContextMenuItemModel menuDblClickOption in dblCLickActions)
                        {
                            if (map.DoubleClick.Equals(menuDblClickOption.Tag))
                            {
                                menuDblClickOption.Icon = new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png)
                                {
                                    InverseImage = CResources.Image_Various_ok_inverse_small_png
                                };
                                break;
                            }
                        }
                    }
                    break;
            }

            // A single entry means only None was added, for example a CCTV device with no matching
            // definitions, so the submenu is disabled and its children dropped; otherwise it shows
            // the rebuilt list.
            if (dblCLickActions.Count == 1)
            {
                this.DefaultAction.Enabled = false;
                this.DefaultAction.ChildItems = null;
            }
            else
            {
                this.DefaultAction.Enabled = true;
                this.DefaultAction.ChildItems = dblCLickActions;
            }

            // Orientation picks one direction by range: 0–89 Bottom, 90–179 Left, 180–269 Top,
            // 270–360 Right. For example, 135 checks Left and resets the other three to an empty
            // icon, while a value outside 0–360 leaves none checked. All four are reassigned on
            // every call, so an earlier check never lingers.
            this.Bottom.Icon = map.Orientation >= 0 && map.Orientation <= 89 ? new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png) { InverseImage = CResources.Image_Various_ok_inverse_small_png } : string.Empty;
            this.Left.Icon = map.Orientation >= 90 && map.Orientation <= 179 ? new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png) { InverseImage = CResources.Image_Various_ok_inverse_small_png } : string.Empty;
            this.Top.Icon = map.Orientation >= 180 && map.Orientation <= 269 ? new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png) { InverseImage = CResources.Image_Various_ok_inverse_small_png } : string.Empty;
            this.Right.Icon = map.Orientation >= 270 && map.Orientation <= 360 ? new CImageBoxVariable(CResources.Image_Various_ok_normal_small_png) { InverseImage = CResources.Image_Various_ok_inverse_small_png } : string.Empty;
        }
    }
}
