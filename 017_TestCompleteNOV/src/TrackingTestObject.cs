/*
 * Bundles collected UI data: all child nodes, the ribbon buttons of the operation, config and
 * hardware menus, the raw tab pages, and simplified tab descriptions.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using System.Collections.Generic;

namespace TestComplete.NOV
{
    public class TrackingTestObject
    {
        public INList<NNode> AllChildren { get; set; }
        public IList<NRibbonButton> OperationMenuButtons { get; set; }
        public IList<NRibbonButton> ConfigMenuButtons { get; set; }
        public IList<NRibbonButton> HardwareMenuButtons { get; set; }
        public IList<NTabPage> TabsRaw { get; set; }
        public IList<SimplifiedTab> SimplifiedTabs { get; set; }
    }
}
