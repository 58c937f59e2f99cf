namespace Renvenor.Entrapass.Web.UI.Controls.ExpandCollapse
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.UI;

    /// <summary>
    /// A titled section whose content shows only while it is expanded.
    /// </summary>
    public class ExpandCollapseControl : ControlBase
    {
        private readonly NExpandableSection section;

        /// <summary>
        /// The header is a title or a widget of its own.
        /// </summary>
        public ExpandCollapseControl(object header, NNode content, bool expanded)
        {
            this.section = new NExpandableSection { Content = (NWidget)content, Expanded = expanded };
            this.section.Header.Content = NWidget.FromObject(header);
        }

        public NExpandableSectionHeader SectionHeader => this.section.Header;

        public NWidget Header { get => this.section.Header.Content; set => this.section.Header.Content = value; }

        public bool Expanded { get => this.section.Expanded; set => this.section.Expanded = value; }

        public override NWidget GetWidget() => this.section;
    }
}
