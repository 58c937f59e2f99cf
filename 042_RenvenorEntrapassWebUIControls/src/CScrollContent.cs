/*
 * A scroll content whose wheel step and content sizing follow the platform and the parent. On each
 * mouse wheel event it asks a platform settings object for the system wheel line count and sets
 * the small vertical scroll step to that count times 20. The settings object is chosen once in the
 * static constructor. The two update methods make the content at least as large as the visible
 * area. They first set a preferred size directly, then bind the same rule as a formula so it keeps
 * following layout changes. ApplyMouseWheelOnHorizontalAxis adds a second wheel handler that
 * scrolls sideways.
 */
using System.Runtime.InteropServices;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls
{
  public class CScrollContent : NScrollContent
  {
    /// <summary>
    /// Units per system wheel line; with a system setting of 3 lines the small vertical step
    /// becomes 60.
    /// </summary>
    private const double ScrollLinesMultiplier = 20d;

    public static readonly NSchema CScrollContentSchema;

    /// <summary>
    /// Chosen by platform once per process and shared by every instance.
    /// </summary>
    private static readonly ISystemSettings SystemSettings;

    static CScrollContent()
    {
      CScrollContentSchema = NSchema.Create(typeof(CScrollContent), NScrollContentSchema);

      if (NApplication.Platform == ENPlatform.Mac)
        SystemSettings = new MacSystemSettings();
      else
        SystemSettings = new WindowsSystemSettings();
    }
    public CScrollContent()
    {
      MouseWheel += CScrollContent_MouseWheel;
    }
    public CScrollContent(object content)
      : base(content)
    {
      MouseWheel += CScrollContent_MouseWheel;
    }

    /// <summary>
    /// Runs on every wheel event. A line count of zero or less leaves the existing step as it is;
    /// the Mac stub and a failed Windows query both return -1.
    /// </summary>
    private void CScrollContent_MouseWheel(NMouseWheelEventArgs arg)
    {
      if (arg.CurrentTargetNode is CScrollContent scrollContent)
      {
        int lines = SystemSettings.GetWheelScrollLines();
        if (lines > 0)
          scrollContent.SmallVScrollChange = (lines * ScrollLinesMultiplier);
      }
    }

    /// <summary>
    /// Makes the content at least as wide as the visible area. If the content measures 300 and the
    /// parent is 500 wide with a 17-wide vertical bar, the preferred width becomes 483. The direct
    /// assignment uses available width only when the parent node is an NBoxElement; otherwise
    /// available width stays 0 and the content keeps its measured width.
    /// </summary>
    public void UpdateScrollContentWidth(string overrideAvailableWidthExpression = null)
    {
      var contentWidth = 0d;
      var availableWidth = 0d;
      var content = base.Content;
      contentWidth = content.GetNodeWidth();
      if (ParentNode is NBoxElement parent)
        availableWidth = overrideAvailableWidthExpression == null ? parent.Width - VScrollBar.Width : Width;

      content.PreferredWidth = (contentWidth < availableWidth) ? availableWidth : contentWidth;

      try
      {
        // The formula stores the measured width as a constant, so later content changes need
        // another call. Without an override it reads the grandparent's width minus the scroll bar;
        // with one, the given expression is the available width. Any exception from SetFx is
        // swallowed.
        if (string.IsNullOrEmpty(overrideAvailableWidthExpression))
          content?.SetFx(NBoxElement.PreferredWidthProperty, $"ww={contentWidth.ToStringInvariant()}; scrollContentWidth=$Parent.$Parent.Width - $Parent.VScrollBar.Width; IF(ww < scrollContentWidth, scrollContentWidth, ww)");
        else
          content?.SetFx(NBoxElement.PreferredWidthProperty, $"ww={contentWidth.ToStringInvariant()}; scrollContentWidth={overrideAvailableWidthExpression}; IF(ww < scrollContentWidth, scrollContentWidth, ww)");
      }
      catch { }
    }

    /// <summary>
    /// Same rule as the width method, applied vertically. Here the default formula subtracts the
    /// horizontal scroll bar height, and no try/catch surrounds SetFx.
    /// </summary>
    public void UpdateScrollContentHeight(string overrideAvailableHeightExpression = null)
    {
      var contentHeight = 0d;
      var availableHeight = 0d;
      var content = Content;
      contentHeight = content.GetNodeHeight();
      if (ParentNode is NBoxElement parent)
        availableHeight = overrideAvailableHeightExpression == null ? parent.Height - VScrollBar.Height : Height;

      content.PreferredHeight = (contentHeight < availableHeight) ? availableHeight : contentHeight;

      if (string.IsNullOrEmpty(overrideAvailableHeightExpression))
      {
        if (content != null)
          content.SetFx(NBoxElement.PreferredHeightProperty, $"ww={contentHeight.ToStringInvariant()}; scrollContentHeight=$Parent.$Parent.Height - $Parent.HScrollBar.Height; IF(ww < scrollContentHeight, scrollContentHeight, ww)");
      }
      else
        content?.SetFx(NBoxElement.PreferredHeightProperty, $"ww={contentHeight.ToStringInvariant()}; scrollContentHeight={overrideAvailableHeightExpression}; IF(ww < scrollContentHeight, scrollContentHeight, ww)");
    }

    /// <summary>
    /// Each call attaches one more handler. A positive delta scrolls east by one step and any other
    /// delta scrolls west. StopPropagation keeps ancestors from also handling the wheel. The
    /// constructor's handler still runs as well.
    /// </summary>
    public void ApplyMouseWheelOnHorizontalAxis()
    {
      MouseWheel += arg =>
      {
        if (arg.Delta > 0) { this.ScrollInDirection(ENCompassDirection.East, 1); }
        else { this.ScrollInDirection(ENCompassDirection.West, 1); }
        arg.StopPropagation();
      };
    }


    private interface ISystemSettings
    {
      int GetWheelScrollLines();
    }
    /// <summary>
    /// Reads the wheel line setting through the Win32 SystemParametersInfoA call with
    /// SPI_GETWHEELSCROLLLINES, and returns -1 when the call fails.
    /// </summary>
    private class WindowsSystemSettings : ISystemSettings
    {
      public int GetWheelScrollLines()
      {
        uint SPI_GETWHEELSCROLLLINES = 0x068;
        int pvParam;
        if (!SystemParametersInfoA(SPI_GETWHEELSCROLLLINES, 0, out pvParam, 0))
          return -1;

        return pvParam;
      }

      [DllImport("user32.dll")]
      public static extern bool SystemParametersInfoA(uint uiAction, uint uiParam, out int pvParam, uint fWinIni);
    }
    /// <summary>
    /// Never reports a value, so on Mac the wheel handler does not change the small vertical step.
    /// </summary>
    private class MacSystemSettings : ISystemSettings
    {
      public int GetWheelScrollLines()
      {
        return -1;
      }
    }
  }
}
