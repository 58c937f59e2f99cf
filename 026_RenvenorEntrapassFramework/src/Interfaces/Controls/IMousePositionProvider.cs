/*
 * Exposes the WPF mouse move, mouse leave and left-button-up events for subscribers to attach to.
 */
using System.Windows.Input;

namespace Renvenor.Entrapass.Framework.Interfaces.Controls
{
	public interface IMousePositionProvider
	{
		event MouseEventHandler MouseMove;
		event MouseEventHandler MouseLeave;
		event MouseButtonEventHandler MouseLeftButtonUp;
	}
}
