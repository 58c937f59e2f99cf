/*
 * Checks the NOV helper extensions the web UI relies on: user-class editing, child filters,
 * inherited visibility, list selection, detaching nodes and measuring a node's size. Each test
 * builds a small widget tree in memory and calls the helpers directly, with no window involved.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Xunit;

namespace Renvenor.Tests.Nov
{
    public class WebNovTests
    {
        [Fact]
        public void UserClassesAreAddedOnceRemovedAndToggledByWholeWord()
        {
            // UserClass holds space-separated class names. DarkBlue contains Dark only as text,
            // not as a word.
            var label = new NLabel("x") { UserClass = "DarkBlue" };

            label.AddUserClass(CommonUserClasses.Dark);
            label.AddUserClass(CommonUserClasses.Dark);
            // Adding Dark twice appends it once, after the existing DarkBlue.
            Assert.Equal("DarkBlue Dark", label.UserClass);

            label.ToggleUserClass(CommonUserClasses.Active);
            Assert.True(label.HasUserClass(CommonUserClasses.Active));

            label.RemoveUserClass(CommonUserClasses.Dark);
            label.ToggleUserClass(CommonUserClasses.Active);
            // Removing Dark and toggling Active a second time leaves the starting value, with no
            // trailing space.
            Assert.Equal("DarkBlue", label.UserClass);
        }

        [Fact]
        public void FiltersPickChildWidgetsByUserClassAndVisibility()
        {
            var panel = new NStackPanel();
            var header = new NLabel("h") { UserClass = "Header Dark" };
            var hidden = new NLabel("x") { Visibility = ENVisibility.Hidden };
            var collapsed = new NLabel("c") { UserClass = "Header", Visibility = ENVisibility.Collapsed };
            panel.Add(header);
            panel.Add(hidden);
            panel.Add(collapsed);

            // UserClassFilter ignores visibility, so the collapsed Header label is returned along
            // with the visible one.
            var headers = panel.GetChildren(new UserClassFilter(CommonUserClasses.Header));
            Assert.Equal(new NNode[] { header, collapsed }, headers.ToEnumerable());
            Assert.Equal(new NNode[] { hidden }, panel.GetChildren(new VisibilityFilter(ENVisibility.Hidden)).ToEnumerable());
            // Only Collapsed is excluded; Hidden still counts.
            Assert.Equal(new NNode[] { header, hidden }, panel.GetChildren(new NotVisibilityCollapsedFilter()).ToEnumerable());
        }

        [Fact]
        public void VisibilityIsTakenFromTheFirstHiddenOrCollapsedAncestor()
        {
            var outer = new NStackPanel();
            var inner = new NStackPanel { Visibility = ENVisibility.Hidden };
            var label = new NLabel("x");
            outer.Add(inner);
            inner.Add(label);

            // The label is Visible itself, so its Hidden value comes from the inner panel.
            Assert.Equal(ENVisibility.Hidden, label.GetVisibility());
            Assert.False(label.IsVisible());

            outer.Visibility = ENVisibility.Collapsed;
            // With the outer panel Collapsed the label reports Collapsed, although the nearer
            // inner panel is still Hidden.
            Assert.Equal(ENVisibility.Collapsed, label.GetVisibility());
        }

        [Fact]
        public void SelectFirstItemSelectsTheFirstListItemAndRaisesSelected()
        {
            var list = new NListBox();
            // On an empty list the call selects nothing and does not throw.
            list.SelectFirstItem();
            Assert.Equal(0, list.Selection.SelectedCount);

            list.Items.Add(new NListBoxItem("a"));
            list.Items.Add(new NListBoxItem("b"));
            NListBoxItem selected = null;
            list.Selection.Selected += arg => selected = arg.Item;

            list.SelectFirstItem();

            // The Selected handler receives the first item.
            Assert.Same(list.Items[0], selected);
            Assert.Same(list.Items[0], list.Selection.FirstSelected);
        }

        [Fact]
        public void RemoveFromParentDetachesTheNode()
        {
            var panel = new NStackPanel();
            var first = new NLabel("a");
            var second = new NLabel("b");
            panel.Add(first);
            panel.Add(second);

            first.RemoveFromParent();
            Assert.Null(first.ParentNode);
            Assert.Equal(1, panel.Count);

            // Removing the last child leaves the panel empty.
            second.RemoveFromParent();
            Assert.Equal(0, panel.Count);
        }

        [Fact]
        public void NodeWidthOfAHorizontalStackAddsChildrenSpacingAndInsets()
        {
            var panel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 5, Padding = new Nevron.Nov.Graphics.NMargins(2) };
            panel.Add(new NLabel { PreferredWidth = 10, PreferredHeight = 4 });
            panel.Add(new NLabel { PreferredWidth = 20, PreferredHeight = 6 });
            panel.Add(new NLabel { PreferredWidth = 30, Visibility = ENVisibility.Collapsed });

            // Width is 10 + 20 for the two shown children, plus one spacing of 5 between them and
            // 2 of padding on each side. The collapsed 30-wide label adds neither width nor
            // spacing.
            Assert.Equal(10 + 20 + 5 + 4, panel.GetNodeWidth());
            // Height is the tallest child, 6, plus 2 of padding above and below.
            Assert.Equal(6 + 4, panel.GetNodeHeight());
        }

        [Fact]
        public void NodeSizeOfASingleVisiblePanelIsItsShownChilds()
        {
            var panel = new NSingleVisiblePanel();
            panel.Add(new NLabel { PreferredWidth = 10, PreferredHeight = 4 });
            panel.Add(new NLabel { PreferredWidth = 20, PreferredHeight = 6 });

            // Both sizes come from the first child only, 10 by 4; the second child adds nothing.
            Assert.Equal(10, panel.GetNodeWidth());
            Assert.Equal(4, panel.GetNodeHeight());
        }
    }
}
