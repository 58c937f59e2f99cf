/*
 * Shows placeholder text in the site info center area while no site form is shown: a "no sites"
 * message and a "select a site" message, each shown or collapsed by a one-way binding to a flag on
 * the shared SiteInfoViewModel. The constructor builds the widgets before binding, since the
 * bindings target the labels that InitializeComponents creates. Both message panels dock to the
 * center of one dock panel.
 */
using Nevron.Nov;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.ViewModels;
using Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Views;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.SiteInfo.Controls
{
    public class SiteInfoEmptyTemplateControl : ControlBase
    {
        private SiteInfoViewModel viewModel;
        private NDockPanel mainPanel;
        private NDockPanel noSitesPanel;
        private CH1Label noSitesLabel;
        private NDockPanel noSiteSelectedPanel;
        private CH1Label noSiteSelectedLabel;

        /// <summary>
        /// The view model is the same instance the owning view sets NoSelection and NoSitesInSystem
        /// on. Components must exist before SetBindings runs, or the bindings would have no labels
        /// to target.
        /// </summary>
        public SiteInfoEmptyTemplateControl(SiteInfoViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponents();
            SetBindings();
        }

        private void SetBindings()
        {
            // Label visibility follows NoSelection through the boolean-to-visibility converter;
            // OneWay means widget changes never flow back into the view model.
            Binding(viewModel, m => m.NoSelection)
                .On(noSiteSelectedLabel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            Binding(viewModel, m => m.NoSitesInSystem)
                .On(noSitesLabel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Fill,
                HorizontalPlacement = ENHorizontalPlacement.Fill
            };

            // The preferred height comes from an expression on the grandparent's PreferredHeight,
            // so the panel takes that height rather than the height of its labels.
            mainPanel.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.$Parent.PreferredHeight"); 

            noSitesPanel = new NDockPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            noSitesLabel = new CH1Label(SR.NoSitesInSystem)
            {
                UserClass = "Italic",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                TextAlignment = ENContentAlignment.MiddleCenter
            };
            noSitesPanel.Add(noSitesLabel, ENDockArea.Center);

            noSiteSelectedPanel = new NDockPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            noSiteSelectedLabel = new CH1Label(SR.SelecSiteToContinue)
            {
                UserClass = "Italic",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                TextAlignment = ENContentAlignment.MiddleCenter
            };
            noSiteSelectedPanel.Add(noSiteSelectedLabel, ENDockArea.Center);

            // Both panels share the center area, so which message appears depends only on the
            // label visibilities that the bindings set.
            mainPanel.Add(noSitesPanel, ENDockArea.Center);
            mainPanel.Add(noSiteSelectedPanel, ENDockArea.Center);
        }
    }
}
