/*
 * Carries the VirtualKeypadDllStatus of a virtual keypad failure.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
	using Operation.Video;

	public interface IVirtualKeypadException
	{
		VirtualKeypadDllStatus Status { get; set; }
	}
}
