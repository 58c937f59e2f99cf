/*
 * Assembles the options page as a table flow of section controls followed by a download section,
 * all inside a scroll container that GetContentWidget returns to the view base. The download
 * section adds one button per InstallationType value, each opening the download view for that
 * value.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Main.Options.Analytic;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Options
{
    /// <summary>
    /// The options page: the operator's settings, e-mail notification, analytics, the software
    /// versions, the support number and the downloads of the local packages.
    /// </summary>
    public class OptionsView : ViewBase
    {
        private NScrollContent scrollContent;
        private NTableFlowPanel mainPanel;

        public OptionsView()
            : base(SR.Options)
        {
            Title = SR.Options;
            Help = GetHelpFilePath.OptionsView;
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NTableFlowPanel { UserClass = "OptionsMainContainerTableFlow" };
            this.mainPanel.Add(this.CreateControl(() => new OptionsSettingsControl()));
            this.mainPanel.Add(this.CreateControl(() => new OptionsEmailNotificationControl()));
            this.mainPanel.Add(this.CreateControl(() => new OptionsAnalyticControl()));
            this.mainPanel.Add(this.CreateControl(() => new OptionsSoftwareVersionControl()));
            this.mainPanel.Add(this.CreateControl(() => new OptionsSupportNumberControl()));

            var downloads = new NStackPanel { UserClass = "OptionsMainContainer" };
            downloads.Add(new CH1Label(SR.Download));
            // Buttons appear in the order Enum.GetValues returns the values, with the enum name as
            // text. A foreach variable is fresh on each pass, so each click handler keeps its own
            // installationType.
            foreach (InstallationType installationType in System.Enum.GetValues(typeof(InstallationType)))
            {
                var button = new NButton(installationType.ToString()) { HorizontalPlacement = ENHorizontalPlacement.Left };
                button.Click += arg => OptionsInstallationDownloadView.Show(installationType);
                downloads.Add(button);
            }
            this.mainPanel.Add(downloads);

            // The table flow sits inside a scroll content, so sections taller than the view can be
            // scrolled.
            this.scrollContent = new NScrollContent { Content = this.mainPanel };
        }

        protected override NWidget GetContentWidget()
        {
            return this.scrollContent;
        }
    }
}
