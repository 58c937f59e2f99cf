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
        public int FirstShowDelay { get; set; }
        public NMargins HotSpotPadding { get; set; }
        public bool ShowOnDisabled { get; set; }

        public virtual NWidget GetContent() => Content;
    }

    public static class NApplication
    {
        public static ENPlatform Platform { get; set; }

        public static NFontService FontService { get; } = new NFontService();

        public static NUITheme CurrentTheme { get; private set; }

        /// <summary>Makes the theme the application's theme (its rules are built now).</summary>
        public static void ApplyTheme(NUITheme theme)
        {
            theme.EnsureCreated();
            CurrentTheme = theme;
        }
    }

    public class NWindow : NContentHolder
    {
        public static readonly NSchema NWindowSchema = NSchema.Create(typeof(NWindow), NContentHolderSchema);

        public NWindow() { }

        public NWindow(object content) : base(content) { }

        public bool IsOpened { get; private set; }
        public ENWindowStartPosition StartPosition { get; set; }
        public ENWindowResult Result { get; set; }

        public event Function<NEventArgs> Opened;
        public event Function<NEventArgs> Closed;

        /// <summary>
        /// Only sets IsOpened and raises Opened; nothing appears on screen, unlike Nevron, where
        /// opening shows the window.
        /// </summary>
        public virtual void Open()
        {
            IsOpened = true;
            Opened?.Invoke(new NEventArgs(this));
        }

        public virtual void Close()
        {
            if (!IsOpened) return;
            IsOpened = false;
            Closed?.Invoke(new NEventArgs(this));
        }
    }

    public class NTopLevelWindow : NWindow
    {

    }

    public class NTitleBarHeader : NContentHolder
    {
        public static readonly NSchema NTitleBarHeaderSchema = NSchema.Create(typeof(NTitleBarHeader), NContentHolderSchema);
    }

    public class NPopupWindow : NWindow
    {
        public static readonly NSchema NPopupWindowSchema = NSchema.Create(typeof(NPopupWindow), NWindowSchema);

        public NPopupWindow() { }

        public NPopupWindow(object content) : base(content) { }

        /// <summary>
        /// Only stores Context and X and Y before Open; no popup is shown at that location.
        /// </summary>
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
