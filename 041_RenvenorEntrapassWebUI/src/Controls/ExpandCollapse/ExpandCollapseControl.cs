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

        public ExpandCollapseControl(string title, NNode content, bool expanded)
            : this(new NLabel(title), content, expanded)
        {
        }

        public ExpandCollapseControl(NWidget header, NNode content, bool expanded)
        {
            this.section = new NExpandableSection { Content = (NWidget)content, Expanded = expanded };
            this.section.Header.Content = header;
        }

        public NWidget Header { get => this.section.Header.Content; set => this.section.Header.Content = value; }

        public bool Expanded { get => this.section.Expanded; set => this.section.Expanded = value; }

        public override NWidget GetWidget() => this.section;
    }
}
