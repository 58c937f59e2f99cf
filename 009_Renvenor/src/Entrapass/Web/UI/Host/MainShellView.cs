using System;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Main;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Host
{
    /// <summary>
    /// The main shell once the operator is connected: the operator bar and menu above the tabs.
    /// It is the view of both controls (the tabs' switch account panel shows its loader over it).
    /// </summary>
    public class MainShellView : ViewBase
    {
        private readonly NDockPanel mainPanel = new NDockPanel();

        public MainShellView()
            : base("Main")
        {
            MainTab = CreateControl(() => new MainTabControl());
            ApplicationContext.Current.MainTab = MainTab;
            MainTopPanel = CreateControl(() => new MainTopPanelControl());
            MainTab.AccountChanged += (s, e) => MainTopPanel.UpdateAccountName(e.AccountName);
            mainPanel.Add(MainTopPanel.GetWidget(), ENDockArea.Top);
            mainPanel.Add(MainTab.GetWidget(), ENDockArea.Center);
        }

        public MainTopPanelControl MainTopPanel { get; }

        public MainTabControl MainTab { get; }

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }
    }
}
