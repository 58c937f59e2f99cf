/*
 * Shows a tabbed layout: a column of section buttons on the left and, on the right, a header row
 * and the tab content. The menu panel and three NSingleVisiblePanels (left header, right header,
 * content) each hold one child per tab, so one index selects the same tab in all of them. Add
 * appends to all four in step and maps each button to its control; SetActive shows that index
 * everywhere, resumes the control and moves the "Active" user class. A button click reaches
 * SetActive through the index stored in its Tag, and ValidateTabs flags tabs whose control reports
 * an error.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.TabularContent
{
    using System.Collections.Generic;
    using System.Linq;

    using Nevron.Nov;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;

    using Renvenor.Entrapass.Web.NOV;

    public class TabularContentControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Position the next tab will take; it is written into the new button's Tag and UserId and
        /// raised after each Add, so it equals the number of tabs added.
        /// </summary>
        private int controlIndex;
        /// <summary>
        /// Restored by Resume so the tab shown before a pause is shown again.
        /// </summary>
        private int previouslySelectedIndex;
        private int currentSelectedIndex;

        private NStackPanel mainLayoutPanel;
        private NStackPanel headerStackPanel;
        private NStackPanel headerSeparatorStackPanel;

        private CH1Label headerLabel;

        private NStackPanel tabContentPanel;
        private NStackPanel tabMenuPanel;

        private NStackPanel tabFormPanel;
        private NStackPanel tabHeaderPanel;
        private NSingleVisiblePanel tabHeaderLeftPanel;
        private NSingleVisiblePanel tabHeaderRightPanel;

        private NSingleVisiblePanel tabFormContentPanel;
        /// <summary>
        /// SetActive finds a control by position through Values.ElementAt, so the positions here
        /// are expected to follow the panels' child order.
        /// </summary>
        private Dictionary<CSectionButton, ControlBase> tabs = new Dictionary<CSectionButton, ControlBase>();
        private List<string> captionList = new List<string>();

        #endregion

        #region Constructors

        public TabularContentControl(string headerTitle = "")
        {
            this.InitializeComponent();

            // An empty title collapses the whole header strip above the tabs.
            if (!string.IsNullOrEmpty(headerTitle))
            {
                this.headerLabel.Text = headerTitle;
            }
            else
                this.headerStackPanel.Visibility = ENVisibility.Collapsed;
        }

        #endregion

        #region Properties

        public int CurrentSelectedIndex
        {
            get { return this.currentSelectedIndex; }
        }

        #endregion

        #region Methods
        
        public void ToggleVisibilityTabButton(int index)
        {
            // Hides or shows only the section button; the tab's header and content stay in their
            // panels. An index whose child is not a CSectionButton is ignored.
            if (!(tabMenuPanel.GetChildAt(index) is CSectionButton csb)) return;

            if (csb.Visibility == ENVisibility.Visible)
            {
                csb.Visibility = ENVisibility.Collapsed;
            }
            else
            {
                csb.Visibility = ENVisibility.Visible;
            }
        }

        /// <summary>
        /// Reactivating the last selected tab also resumes that tab's control through SetActive.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.State = ContentWidgetState.Resume;

            this.SetActive(this.previouslySelectedIndex);
        }

        public void Add(string caption, ControlBase control, bool isActive = false, NWidget headerControl = null, string headerName = null)
        {
            if(string.IsNullOrEmpty(headerName))
            {
                headerName = caption;
            }
            
            this.captionList.Add(caption);
            var tabHeaderLabelLeft = new CH1Label(headerName);

            // An empty stack panel is added even without a header control so the right header
            // panel keeps one child per tab and the indexes stay aligned.
            var tabHeaderRight = new NStackPanel();
            if (headerControl != null)
            {
                tabHeaderRight.Add(headerControl);
            }

            // The Tag holds the tab's index for TabMenuButton_Click; the third tab added gets
            // UserId "section2".
            var sectionButton = new CSectionButton(caption)
            {
                UserId = $"section{this.controlIndex}",
                Tag = this.controlIndex
            };

            sectionButton.Click += this.TabMenuButton_Click;

            this.tabMenuPanel.Add(sectionButton);
            this.tabHeaderLeftPanel.Add(tabHeaderLabelLeft);
            this.tabFormContentPanel.Add(control.GetWidget());

            this.tabs.Add(sectionButton, control);
            this.tabHeaderRightPanel.Add(tabHeaderRight);

            // The first tab added is always activated, because the count is 1 after adding it;
            // later tabs are paused unless isActive. Adding A and then B gives A active at index 0
            // and B paused.
            if (isActive || this.tabMenuPanel.Count == 1)
            {
                this.SetActive(this.controlIndex);
            }
            else
            {
                control.Pause();
            }

            // Raised only after SetActive so that call uses the new tab's own index.
            this.controlIndex++;
        }

        public void SetActive(int index)
        {
            // An index at or beyond the number of content children is ignored without any change.
            if (this.tabFormContentPanel.GetChildrenCount() > index)
            {
                this.tabHeaderLeftPanel.VisibleIndex = index;
                this.tabHeaderRightPanel.VisibleIndex = index;
                this.tabFormContentPanel.VisibleIndex = index;
                this.previouslySelectedIndex = index;

                // Only the newly shown control is resumed; the control that was showing before is
                // not paused here.
                this.tabs.Values.ElementAt(index).Resume(ENWindowResult.None, null);

                // Clears "Active" from every button before adding it to the selected one, so only
                // one button is marked at a time.
                for (int i = 0; i < this.tabFormContentPanel.GetChildrenCount(); i++)
                {
                    if(!(this.tabMenuPanel.GetChildAt(i) is CSectionButton element))
                        continue;
                    element.RemoveUserClass("Active");
                }

                if (this.tabMenuPanel.GetChildAt(index) is CSectionButton csb)
                    csb.AddUserClass("Active");
                this.currentSelectedIndex = index;
            }
        }

        private void TabMenuButton_Click(NEventArgs arg)
        {
            // Reads back the index that Add stored in the clicked button's Tag.
            int tabIndex = (int)(((NWidget)arg.TargetNode).Tag);
            SetActive(tabIndex);
        }

        public override NWidget GetWidget()
        {
            return this.mainLayoutPanel;
        }

        public override TestableContainer GetTestableContainer()
        {
            var container = base.GetTestableContainer();

            // Adds every section button to the testable container next to the base widgets.
            this.tabMenuPanel.GetChildren().ToEnumerable().OfType<NElement>().ForEach(container.Widgets.Add);

            return container;
        }

        public void ValidateTabs()
        {
            var clickOnTabError = true;

            foreach (var tab in tabs)
            {
                if (tab.Value.CheckError())
                {
                    tab.Key.AddUserClass("ControlError");
                    if (clickOnTabError)
                    {
                        // Only the first failing tab gets a simulated click, so it becomes the tab
                        // in view; later failing tabs are only marked with "ControlError".
                        tab.Key.DoClick();
                        clickOnTabError = false;
                    }
                }
                else tab.Key.RemoveUserClass("ControlError");
            }
        }

        /// <summary>
        /// The content row runs left to right with FillMode and FitMode Last, so the menu keeps its
        /// own width and the form panel takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayoutPanel = new NStackPanel() { UserClass = "TabularControlContainer" };

            this.headerStackPanel = new NStackPanel();
            this.headerLabel = new CH1Label();
            this.headerStackPanel.Add(this.headerLabel);
            

            this.tabContentPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last
            };

            this.tabMenuPanel = new NStackPanel();
            this.tabMenuPanel.AddUserClass("TabularMenuContainer");

            this.tabFormPanel = new NStackPanel();

            this.tabHeaderPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Stretch
            };
            this.tabHeaderPanel.AddUserClass("TabularHeaderContainer");

            this.tabHeaderLeftPanel = new NSingleVisiblePanel();
            this.tabHeaderRightPanel = new NSingleVisiblePanel();

            this.tabHeaderPanel.Add(this.tabHeaderLeftPanel);
            this.tabHeaderPanel.Add(this.tabHeaderRightPanel);

            this.tabFormContentPanel = new NSingleVisiblePanel()
            {
                SizeToVisible = true
            };

            this.tabFormContentPanel.AddUserClass("TabularFormContentContainer");

            this.tabFormPanel.Add(this.tabHeaderPanel);
            this.tabFormPanel.Add(this.tabFormContentPanel);

            this.tabContentPanel.Add(this.tabMenuPanel);
            this.tabContentPanel.Add(this.tabFormPanel);

            this.mainLayoutPanel.Add(this.headerStackPanel);
            this.mainLayoutPanel.Add(this.tabContentPanel);
        }


        #endregion
    }
}
