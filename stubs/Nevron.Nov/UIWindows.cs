// Stand-in for the Nevron Open Vision library (Nevron.Nov.UI): windows, popups, tooltips and the
// application object. Plain: windows keep their content and state; nothing is shown on screen.
using System;
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.UI
{
    public class NTooltip : NContentHolder
    {
        public static readonly NSchema NTooltipSchema = NSchema.Create(typeof(NTooltip), NContentHolderSchema);

        public NTooltip() { }

        public NTooltip(object content) : base(content) { }

        public ENTooltipContentType ContentType { get; set; }
        public ENTooltipPosition Position { get; set; }
        public int ShowDuration { get; set; }
        public int NextShowDelay { get; set; }
        public bool ShowOnDisabled { get; set; }

        public virtual NWidget GetContent() => Content;
    }

    public static class NApplication
    {
        public static ENPlatform Platform { get; set; }
    }

    public class NWindow : NContentHolder
    {
        public static readonly NSchema NWindowSchema = NSchema.Create(typeof(NWindow), NContentHolderSchema);

        public NWindow() { }

        public NWindow(object content) : base(content) { }

        public bool IsOpen { get; private set; }

        public event Function<NEventArgs> Opened;
        public event Function<NEventArgs> Closed;

        public virtual void Open()
        {
            IsOpen = true;
            Opened?.Invoke(new NEventArgs(this));
        }

        public virtual void Close()
        {
            if (!IsOpen) return;
            IsOpen = false;
            Closed?.Invoke(new NEventArgs(this));
        }
    }

    public class NTopLevelWindow : NWindow
    {
        public static readonly NSchema NTopLevelWindowSchema = NSchema.Create(typeof(NTopLevelWindow), NWindowSchema);

        public NTopLevelWindow() { }

        public NTopLevelWindow(object content) : base(content) { }

        public string Title { get; set; }
        public ENWindowStartPosition StartPosition { get; set; }
        public bool Modal { get; set; }
        public ENWindowResult Result { get; set; }
    }

    public class NPopupWindow : NWindow
    {
        public static readonly NSchema NPopupWindowSchema = NSchema.Create(typeof(NPopupWindow), NWindowSchema);

        public NPopupWindow() { }

        public NPopupWindow(object content) : base(content) { }

        public static void OpenInContext(NPopupWindow popup, NNode context, NPoint location)
        {
            popup.Context = context;
            popup.X = location.X;
            popup.Y = location.Y;
            popup.Open();
        }

        public NNode Context { get; set; }
    }
}
