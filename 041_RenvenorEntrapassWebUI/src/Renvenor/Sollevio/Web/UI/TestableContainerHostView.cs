/*
 * Shows a debugging view of the testable containers held by a TestableContainerHost and lets the
 * user inspect them through reflection. The constructor builds every control, and Created clicks
 * Refresh, which asks the host to rebuild its container tree and copies it into a tree view whose
 * items carry their container as Tag. Selecting a tree item lists that container's public methods,
 * its public properties and its widgets; selecting a widget lists the members of the widget's
 * type. The Find button walks the same container tree for names matching the search box, caches
 * the hits and moves the tree selection through them one per click, using the counter label's text
 * as the cursor.
 */
namespace Renvenor.Entrapass.Web.UI;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Controls;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

public class TestableContainerHostView : ViewBase
{
    private readonly TestableContainerHost host;
    /// <summary>
    /// Containers whose names matched the last search, in the same depth-first order as the tree.
    /// The list stays filled between Find clicks and is emptied only by ResetMatches, so a
    /// non-empty list means the search does not run again.
    /// </summary>
    private readonly List<TestableContainer> matches = new();
    private NDockPanel mainPanel;

    private NStackPanel topPanel;

    private CTextBox searchTextBox;
    private NButton findButton;

    private NStackPanel matchesPanel;
    /// <summary>
    /// Its text is both display and state: FindButton_Click parses it back as the number of matches
    /// already shown, so it must hold an integer whenever Find can be clicked.
    /// </summary>
    private NLabel currentMatchesLabel;
    private NLabel matchesSeperatorLabel;
    private NLabel totalMatchesLabel;
    private NLabel matchesLabel;

    private NButton refreshButton;

    private NStackPanel centerPanel;

    private NTreeView testableContainerTreeView;

    private NScrollContent centerRightScrollContent;
    private NStackPanel centerRightPanel;

    private NLabel containerNameLabel;

    private NStackPanel containerPanel;
    private NStackPanel containerTitlePanel;
    private NLabel containerLabel;
    private NStackPanel innerContainerPanel;

    private NStackPanel propertiesContainerPanel;
    private NLabel propertiesContainerLabel;
    private NListBox propertiesContainerListBox;

    private NStackPanel methodsContainerPanel;
    private NLabel methodsContainerLabel;
    private NListBox methodsContainerListBox;

    private NStackPanel widgetPanel;
    private NLabel widgetLabel;
    private NListBox widgetListBox;

    private NStackPanel innerWidgetPanel;

    private NStackPanel propertiesWidgetPanel;
    private NLabel propertiesWidgetLabel;
    private NListBox propertiesWidgetListBox;

    private NStackPanel methodsWidgetPanel;
    private NLabel methodsWidgetLabel;
    private NListBox methodsWidgetListBox;

    public TestableContainerHostView(TestableContainerHost host)
        : base("Testable container view")
    {
        // Builds every control and wires its handlers, so mainPanel, which GetContentWidget
        // returns, exists from here on.
        this.InitializeComponents();

        this.host = host;
    }

    protected override NWidget GetContentWidget()
    {
        return this.mainPanel;
    }

    public override void SendAnalytics()
    {
    }

    public override void Created()
    {
        base.Created();

        // Simulating a Refresh click fills the tree from the host and sets both match labels to
        // "0", which FindButton_Click needs in order to parse the current index.
        this.refreshButton.DoClick();
    }

    private void SearchTextBox_TextChanged(NValueChangeEventArgs arg)
    {
        // Any edit to the search text drops the cached matches, so the next Find scans the tree
        // again with the new text instead of cycling through old hits.
        this.ResetMatches();
    }

    private void ResetMatches()
    {
        this.currentMatchesLabel.Text = "0";
        this.totalMatchesLabel.Text = "0";

        this.matches.Clear();
    }

    private void FindButton_Click(NEventArgs arg)
    {
        // An empty cache means a fresh search: collect the matches and restart the counter at 0 of
        // the new total. A search that finds nothing leaves the cache empty, so every later click
        // searches again.
        if (this.matches.Count == 0)
        {
            this.FillMatchesRecursive(this.host.Container);

            this.currentMatchesLabel.Text = "0";
            this.totalMatchesLabel.Text = this.matches.Count.ToString();
        }

        if (this.matches.Count == 0)
        {
            return;
        }

        // The label holds how many matches have been shown, which is also the zero-based index of
        // the next one. With 3 matches, clicks show indices 0, 1 and 2 and set the label to 1, 2
        // and 3; on the fourth click 3 >= 3 wraps the index back to 0.
        var currentIndex = int.Parse(this.currentMatchesLabel.Text);

        if (currentIndex >= this.matches.Count)
        {
            currentIndex = 0;
        }

        var testableContainer = this.matches[currentIndex];
        // Refresh clears the matches along with the tree, so the match is looked up in the tree
        // it was collected from; a null result clears the selection.
        var treeViewItem = this.FindTreeViewItemFromTagRecursive(testableContainer);

        this.testableContainerTreeView.SelectedItem = treeViewItem;

        // Storing the one-based position makes the next click advance to the following match.
        this.currentMatchesLabel.Text = (currentIndex + 1).ToString();
    }

    /// <summary>
    /// Depth-first search of the tree view for the item whose Tag is the given container. With no
    /// parent it tries each top-level item in turn; otherwise it checks the parent itself and then
    /// its descendants. It returns the first hit or null.
    /// </summary>
    private NTreeViewItem FindTreeViewItemFromTagRecursive(TestableContainer testableContainer,
        NTreeViewItem parent = null)
    {
        if (parent == null)
        {
            // get first-level items from tree view

            foreach (var item in this.testableContainerTreeView.Items.ToEnumerable())
            {
                var result = this.FindTreeViewItemFromTagRecursive(testableContainer, item);

                if (result != null)
                {
                    return result;
                }
            }
        }
        else
        {
            // Matching uses the Tag that FillTestableContainerTreeView attached to each item, not
            // the displayed text, so containers with equal names are still told apart.
            if (parent.Tag == testableContainer)
            {
                return parent;
            }

            foreach (var item in parent.Items.ToEnumerable())
            {
                var result = this.FindTreeViewItemFromTagRecursive(testableContainer, item);

                if (result != null)
                {
                    return result;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Pre-order walk, parent before children, in the same order FillTestableContainerTreeView
    /// uses, so successive Find clicks move down the tree. The search text is trimmed on each
    /// visit, so leading or trailing spaces in the box do not take part in matching.
    /// </summary>
    private void FillMatchesRecursive(TestableContainer testableContainer)
    {
        if (testableContainer.Name.ContainsIgnore(this.searchTextBox.Text.Trim()))
        {
            this.matches.Add(testableContainer);
        }

        foreach (var child in testableContainer.Children)
        {
            this.FillMatchesRecursive(child);
        }
    }

    private void RefreshButton_Click(NEventArgs arg)
    {
        // The host rebuilds its container tree first, so the host.Container read below is the new
        // one.
        this.host.Refresh();

        // The selection is cleared before the items are removed; the selection handler returns
        // early when the selected item is null.
        this.testableContainerTreeView.SelectedItem = null;
        this.testableContainerTreeView.Items.Clear();

        // A null parent makes the root container a top-level item of the tree view.
        this.FillTestableContainerTreeView(null, this.host.Container);
        // The old matches point to containers from before the refresh; dropping them makes the
        // next Find search the new tree.
        this.ResetMatches();

        // The member lists of the previously selected container and widget are emptied as well.
        this.methodsContainerListBox.Items.Clear();
        this.propertiesContainerListBox.Items.Clear();

        this.methodsWidgetListBox.Items.Clear();
        this.propertiesWidgetListBox.Items.Clear();
    }

    /// <summary>
    /// Adds one item named after the container and tagged with it, under parentItem or at top level
    /// when parentItem is null, then recurses into the children. The selection handler and the Find
    /// lookup both read this Tag back.
    /// </summary>
    private void FillTestableContainerTreeView(NTreeViewItem parentItem, TestableContainer container)
    {
        var childNode = new NTreeViewItem(container.Name);
        childNode.Tag = container;

        var treeViewItem = childNode;

        if (parentItem == null)
        {
            this.testableContainerTreeView.Items.Add(treeViewItem);
        }
        else
        {
            parentItem.Items.Add(treeViewItem);
        }

        foreach (var subChildTestableContainer in container.Children)
        {
            this.FillTestableContainerTreeView(treeViewItem, subChildTestableContainer);
        }
    }

    private void WidgetSelection_Selected(NSelectEventArgs<NListBoxItem> arg)
    {
        // Widget list items are created only in TestableContainerTreeView_SelectedPathChanged,
        // with an NWidget as Tag, so the cast holds. Members are listed for the widget's runtime
        // type.
        var type = ((NWidget)arg.Item.Tag).GetType();
        this.FillMethodsAndProperties(type, this.methodsWidgetListBox, this.propertiesWidgetListBox);
    }

    private void TestableContainerTreeView_SelectedPathChanged(NValueChangeEventArgs arg)
    {
        // This happens when Refresh clears the selection or when Find finds no tree item; the
        // panels keep their last contents.
        if (this.testableContainerTreeView.SelectedItem == null)
        {
            return;
        }

        var testableContainer = (TestableContainer)this.testableContainerTreeView.SelectedItem.Tag;

        var name = testableContainer.Name;

        // for views, add analytics name
        if (testableContainer.Current is ViewBase viewBase)
        {
            // The name then reads as the analytics name followed by the container name in
            // parentheses.
            name = viewBase.AnalyticsViewName + " (" + name + ")";
        }

        this.containerNameLabel.Text = name;

        // Reflection runs on the TestableContainer object's own runtime type, not on the object in
        // its Current property.
        var type = testableContainer.GetType();

        this.FillMethodsAndProperties(type, this.methodsContainerListBox, this.propertiesContainerListBox);

        // The widget member lists are cleared because they describe a widget of the previous
        // container.
        this.widgetListBox.Items.Clear();
        this.methodsWidgetListBox.Items.Clear();
        this.propertiesWidgetListBox.Items.Clear();

        // Widgets are sorted by UserId. A null or whitespace UserId is shown as "<blank>", which
        // gives lines such as "<blank>: NLabel" next to "ok: NButton".
        foreach (var widget in testableContainer.Widgets.OrderBy(w => w.UserId))
        {
            var text = (string.IsNullOrWhiteSpace(widget.UserId) ? "<blank>" : widget.UserId) + ": " +
                       this.GetTypeAsString(widget.GetType());

            var item = new NListBoxItem(text);
            item.Tag = widget;

            this.widgetListBox.Items.Add(item);
        }
    }

    /// <summary>
    /// Refills both lists from the public members of the type, each sorted by name. Each item keeps
    /// its MethodInfo or PropertyInfo as Tag.
    /// </summary>
    private void FillMethodsAndProperties(Type type, NListBox methodsListBox, NListBox propertiesListBox)
    {
        methodsListBox.Items.Clear();

        // GetMethods returns public instance and static methods, inherited ones included, so each
        // overload gets its own line.
        foreach (var methodInfo in type.GetMethods().OrderBy(m => m.Name))
        {
            // skip getters and setters
            if (methodInfo.IsSpecialName)
            {
                continue;
            }

            var text = this.GetMethodInfoAsString(methodInfo);

            var item = new NListBoxItem(text);
            item.Tag = methodInfo;

            methodsListBox.Items.Add(item);
        }

        propertiesListBox.Items.Clear();

        foreach (var propertyInfo in type.GetProperties().OrderBy(p => p.Name))
        {
            var text = this.GetPropertyInfoAsString(propertyInfo);

            var item = new NListBoxItem(text);
            item.Tag = propertyInfo;

            propertiesListBox.Items.Add(item);
        }
    }

    private string GetPropertyInfoAsString(PropertyInfo propertyInfo)
    {
        return $"{propertyInfo.Name}: {this.GetTypeAsString(propertyInfo.PropertyType)}";
    }

    /// <summary>
    /// Formats a signature such as "Add(item: NWidget): Void". The return type of a void method
    /// prints as Void because that is the Name of System.Void.
    /// </summary>
    private string GetMethodInfoAsString(MethodInfo methodInfo)
    {
        var parameters = new List<string>();

        foreach (var parameterInfo in methodInfo.GetParameters())
        {
            parameters.Add(this.GetParameterInfoAsString(parameterInfo));
        }

        return $"{methodInfo.Name}({string.Join(", ", parameters)}): {this.GetTypeAsString(methodInfo.ReturnType)}";
    }

    private string GetParameterInfoAsString(ParameterInfo parameterInfo)
    {
        return $"{parameterInfo.Name}: {this.GetTypeAsString(parameterInfo.ParameterType)}";
    }

    /// <summary>
    /// Renders Type.Name with generic arguments spelled out recursively. For example,
    /// Dictionary&lt;string, List&lt;int&gt;&gt; has the name "Dictionary`2", which is cut at the
    /// backtick to "Dictionary" and becomes "Dictionary&lt;String, List&lt;Int32&gt;&gt;".
    /// Non-generic types, arrays included, keep their plain name, such as "Int32[]".
    /// </summary>
    private string GetTypeAsString(Type type)
    {
        var text = type.Name;

        if (type.IsGenericType)
        {
            var backTickIndex = text.IndexOf('`');

            text = text.Substring(0, backTickIndex);

            var typeStrings = new List<string>();

            foreach (var genericArgumentType in type.GetGenericArguments())
            {
                typeStrings.Add(this.GetTypeAsString(genericArgumentType));
            }

            text += "<" + string.Join(", ", typeStrings) + ">";
        }

        return text;
    }

    private void InitializeComponents()
    {
        this.mainPanel = new NDockPanel();

        this.InitializeTopComponents();

        this.InitializeCenterComponents();
    }

    private void InitializeTopComponents()
    {
        this.topPanel = new NStackPanel();
        this.topPanel.Direction = ENHVDirection.LeftToRight;
        this.topPanel.HorizontalSpacing = 10;
        this.mainPanel.Add(this.topPanel, ENDockArea.Top);

        this.searchTextBox = new CTextBox();
        this.searchTextBox.Hint = "Search";

        this.searchTextBox.TextChanged += this.SearchTextBox_TextChanged;
        this.topPanel.Add(this.searchTextBox);

        this.findButton = new NButton("Find");
        this.findButton.Click += this.FindButton_Click;
        this.topPanel.Add(this.findButton);

        this.matchesPanel = new NStackPanel();
        this.matchesPanel.Direction = ENHVDirection.LeftToRight;
        this.matchesPanel.HorizontalSpacing = 2;
        this.topPanel.Add(this.matchesPanel);

        this.currentMatchesLabel = new NLabel();
        this.matchesPanel.Add(this.currentMatchesLabel);

        this.matchesSeperatorLabel = new NLabel("/");
        this.matchesPanel.Add(this.matchesSeperatorLabel);

        this.totalMatchesLabel = new NLabel();
        this.matchesPanel.Add(this.totalMatchesLabel);

        this.matchesLabel = new NLabel("Matches");
        this.matchesPanel.Add(this.matchesLabel);

        this.refreshButton = new NButton("Refresh");
        this.refreshButton.Click += this.RefreshButton_Click;
        this.topPanel.Add(this.refreshButton);
    }

    private void InitializeCenterComponents()
    {
        this.centerPanel = new NStackPanel();
        this.centerPanel.Direction = ENHVDirection.LeftToRight;
        this.centerPanel.HorizontalSpacing = 5;
        // LastFlexible gives the last child, the scroll content on the right, the width that the
        // 300-wide tree leaves over.
        this.centerPanel.FillMode = ENStackFillMode.LastFlexible;
        this.mainPanel.Add(this.centerPanel, ENDockArea.Center);

        this.testableContainerTreeView = new NTreeView();
        this.testableContainerTreeView.PreferredWidth = 300;
        // The formula binds the tree's preferred height to its parent's, so the tree follows the
        // panel's height.
        this.testableContainerTreeView.SetFx(
            NBoxElement.PreferredHeightProperty,
            "$parent.PreferredHeight");

        this.testableContainerTreeView.SelectedPathChanged += this.TestableContainerTreeView_SelectedPathChanged;
        this.centerPanel.Add(this.testableContainerTreeView);

        // The right side scrolls as one block, with the container section above the widget
        // section.
        this.centerRightScrollContent = new CScrollContent();

        this.centerRightScrollContent.SetFx(
            NBoxElement.PreferredWidthProperty,
            "$parent.PreferredWidth");

        this.centerRightScrollContent.SetFx(
            NBoxElement.PreferredHeightProperty,
            "$parent.PreferredHeight");

        this.centerPanel.Add(this.centerRightScrollContent);

        this.centerRightPanel = new NStackPanel();
        this.centerRightPanel.Direction = ENHVDirection.TopToBottom;
        this.centerRightPanel.VerticalSpacing = 10;
        this.centerRightScrollContent.Content = this.centerRightPanel;

        this.InitializeContainerComponents();

        this.InitializeWidgetComponents();
    }

    private void InitializeContainerComponents()
    {
        this.containerPanel = new NStackPanel();
        this.containerPanel.Direction = ENHVDirection.TopToBottom;
        this.centerRightPanel.Add(this.containerPanel);

        this.containerTitlePanel = new NStackPanel();
        this.containerTitlePanel.Direction = ENHVDirection.LeftToRight;

        this.containerPanel.Add(this.containerTitlePanel);

        this.containerLabel = new NLabel("Container: ");
        this.containerTitlePanel.Add(this.containerLabel);

        this.containerNameLabel = new NLabel();
        this.containerTitlePanel.Add(this.containerNameLabel);

        // The properties and methods lists sit side by side under the container title.
        this.innerContainerPanel = new NStackPanel();
        this.innerContainerPanel.Direction = ENHVDirection.LeftToRight;
        this.innerContainerPanel.HorizontalSpacing = 10;
        this.containerPanel.Add(this.innerContainerPanel);

        this.propertiesContainerPanel = new NStackPanel();
        this.propertiesContainerPanel.Direction = ENHVDirection.TopToBottom;
        this.innerContainerPanel.Add(this.propertiesContainerPanel);

        this.propertiesContainerLabel = new NLabel("Properties");
        this.propertiesContainerPanel.Add(this.propertiesContainerLabel);

        this.propertiesContainerListBox = new NListBox();
        this.propertiesContainerPanel.Add(this.propertiesContainerListBox);

        this.methodsContainerPanel = new NStackPanel();
        this.methodsContainerPanel.Direction = ENHVDirection.TopToBottom;
        this.innerContainerPanel.Add(this.methodsContainerPanel);

        this.methodsContainerLabel = new NLabel("Methods");
        this.methodsContainerPanel.Add(this.methodsContainerLabel);

        this.methodsContainerListBox = new NListBox();
        this.methodsContainerPanel.Add(this.methodsContainerListBox);
    }

    private void InitializeWidgetComponents()
    {
        this.widgetPanel = new NStackPanel();
        this.widgetPanel.Direction = ENHVDirection.TopToBottom;
        this.centerRightPanel.Add(this.widgetPanel);

        this.widgetLabel = new NLabel("Widgets");
        this.widgetPanel.Add(this.widgetLabel);

        this.widgetListBox = new NListBox();
        // Selecting a widget fills the widget member lists placed below this list.
        this.widgetListBox.Selection.Selected += this.WidgetSelection_Selected;
        this.widgetPanel.Add(this.widgetListBox);

        this.innerWidgetPanel = new NStackPanel();
        this.innerWidgetPanel.Direction = ENHVDirection.LeftToRight;
        this.innerWidgetPanel.HorizontalSpacing = 10;
        this.widgetPanel.Add(this.innerWidgetPanel);

        this.propertiesWidgetPanel = new NStackPanel();
        this.propertiesWidgetPanel.Direction = ENHVDirection.TopToBottom;
        this.innerWidgetPanel.Add(this.propertiesWidgetPanel);

        this.propertiesWidgetLabel = new NLabel("Properties");
        this.propertiesWidgetPanel.Add(this.propertiesWidgetLabel);

        this.propertiesWidgetListBox = new NListBox();
        this.propertiesWidgetPanel.Add(this.propertiesWidgetListBox);

        this.methodsWidgetPanel = new NStackPanel();
        this.methodsWidgetPanel.Direction = ENHVDirection.TopToBottom;
        this.innerWidgetPanel.Add(this.methodsWidgetPanel);

        this.methodsWidgetLabel = new NLabel("Methods");
        this.methodsWidgetPanel.Add(this.methodsWidgetLabel);

        this.methodsWidgetListBox = new NListBox();
        this.methodsWidgetPanel.Add(this.methodsWidgetListBox);
    }
}
