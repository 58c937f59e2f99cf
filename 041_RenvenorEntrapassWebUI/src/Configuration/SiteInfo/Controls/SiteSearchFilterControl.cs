/*
 * Shows a side-bar list of sites with a type-ahead filter. Setting SiteList stores the list in the
 * view model and appends one list item per site. It preselects the item whose id equals the
 * operator's default site and remembers that item as PreviousSelectedItem. Typing hides items
 * whose label text fails the ContainsIgnore check and shows a no-results label when none remain.
 * List selections are forwarded through SelectionChanged, and SelectPreviousItem lets the owner
 * revert a selection it rejects without raising that event again.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.ViewModels;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Controls
{
    public class SiteSearchFilterControl : ControlBase
    {
        private SiteFilterViewModel viewModel;
        /// <summary>
        /// This is the item SelectPreviousItem restores. LoadListBox sets it for the default site,
        /// and the owning view sets it when it accepts a selection.
        /// </summary>
        public NListBoxItem PreviousSelectedItem { get; set; }
        private NStackPanel mainPanel;
        private NStackPanel textBoxPanel;
        private CListBox siteListBox;
        private CH4Label noResultPanel;
        private AutoCompleteControl autoCompleteControl;
        public event EventHandler<NSelectEventArgs<NListBoxItem>> SelectionChanged;
        /// <summary>
        /// Each assignment appends one item per site to whatever the list box already holds,
        /// because LoadListBox does not clear the items first.
        /// </summary>
        public IEnumerable<SiteFieldModel> SiteList
        {
            get
            {
                return viewModel.SiteList;
            }
            set
            {
                viewModel.SiteList = value;
                LoadListBox();

            }
        }


        public SiteSearchFilterControl()
        {
            viewModel = new SiteFilterViewModel();
            InitializeComponents();
        }

        /// <summary>
        /// The first pass sets each item's visibility from its label text, and the second pass
        /// looks for any visible item. The cast to NLabel matches the content LoadListBox gives
        /// every item.
        /// </summary>
        private void AutoCompleteControl_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            bool hasResult = false;
            for (int i = 0; i < siteListBox.Items.Count; i++)
            {
                var result = ((NLabel)siteListBox.Items[i].Content).Text.ContainsIgnore(e.AutoSearchBoxText) ? ENVisibility.Visible : ENVisibility.Collapsed;
                siteListBox.Items[i].Visibility = result;
            }

            for (int i = 0; i < siteListBox.Items.Count; i++)
            {
                if (siteListBox.Items[i].Visibility == ENVisibility.Visible)
                {
                    hasResult = true;
                    break;
                }
            }
            // When no item is visible, including when the list is empty, the no-results label is
            // shown.
            if (!hasResult)
            {
                noResultPanel.Visibility = ENVisibility.Visible;
            }
            else
            {
                noResultPanel.Visibility = ENVisibility.Collapsed;
            }
        }
        /// <summary>
        /// Re-raises the list box selection to subscribers, with this control as the sender.
        /// </summary>
        private void SiteListBoxSelection_Selected(NSelectEventArgs<NListBoxItem> arg)
        {
            SelectionChanged?.Invoke(this, arg);
        }

        public void LoadListBox()
        {
            foreach (SiteFieldModel site in viewModel.SiteList)
            {
                // UserId carries the site id as a string; the owning view parses it back to an
                // int.
                NListBoxItem item = new NListBoxItem
                {
                    Content = new NLabel(site.Description)
                    {
                        TextWrapMode = ENTextWrapMode.WordWrap
                    },
                    UserId = site.Id.ToString()
                };
                siteListBox.Items.Add(item);

                // The matching item becomes both the current selection and the fallback for
                // SelectPreviousItem.
                if (ApplicationContext.Current.OperatorSpace.SiteInfo.DefaultSite == site.Id)
                {
                    PreviousSelectedItem = item;
                    siteListBox.Selection.SingleSelect(item);
                }
            }
        }

        public void SelectFirstItem()
        {
            // Only a list with exactly one item is auto-selected. With zero or several items, or a
            // null list or items, the comparison is false and nothing happens.
            if (siteListBox?.Items?.Count == 1) siteListBox.SelectFirstItem();
        }

        public void SelectPreviousItem()
        {
            // The handler is detached from the old selection object and attached to the new one.
            // Restoring the previous item therefore does not raise SelectionChanged, so the owner
            // does not handle its own revert as a fresh choice.
            siteListBox.Selection.Selected -= SiteListBoxSelection_Selected;
            siteListBox.Selection = new NListBoxSelection();
            if (PreviousSelectedItem != null) siteListBox.Selection.SingleSelect(PreviousSelectedItem);
            siteListBox.Selection.Selected += SiteListBoxSelection_Selected;

        }
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                UserClass = "AutoCompleteSideBar",
                FitMode = ENStackFitMode.Middle
            };

            // Starts with an empty suggestion set; with OnTyping, FilterChanged fires while the
            // user types.
            autoCompleteControl = CreateControl(() => new AutoCompleteControl(new AutoCompleteSuggestionsModel[0], new NWidgetFactory<AutoCompleteSuggestionsModel>(), SR.SearchHint));
            autoCompleteControl.AutoSearchType = AutoSearchOption.OnTyping;
            autoCompleteControl.FilterChanged += AutoCompleteControl_TextBoxChanged;


            textBoxPanel = new NStackPanel();
            noResultPanel = new CH4Label(SR.NoResultsFound);
            noResultPanel.Visibility = ENVisibility.Collapsed;

            mainPanel.Add(autoCompleteControl);

            siteListBox = new CListBox
            {
                HScrollMode = ENScrollMode.Never,
                UserClass = "ListBoxSideBar"
            };
            // This subscribes to the initial selection object; SelectPreviousItem re-subscribes
            // whenever it swaps that object.
            siteListBox.Selection.Selected += SiteListBoxSelection_Selected;


            // The widgets stack in this order: search box, site list, then the no-results label.
            mainPanel.Add(siteListBox);
            mainPanel.Add(noResultPanel);
        }


    }
}
