using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// The title row over a card holder editor section; a section's own buttons go after the title.
    /// </summary>
    public class ContentHeaderControl : ControlBase
    {
        private readonly string title;

        public ContentHeaderControl(string title)
        {
            this.title = title;
            InitializeComponents();
        }

        public NStackPanel MainPanel { get; private set; }

        public NLabel TitleLabel { get; private set; }

        public override NWidget GetWidget()
        {
            return MainPanel;
        }

        protected virtual void InitializeComponents()
        {
            MainPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.First, HorizontalPlacement = ENHorizontalPlacement.Fill };
            MainPanel.Add(TitleLabel = new CH3Label(title));
        }
    }
}
