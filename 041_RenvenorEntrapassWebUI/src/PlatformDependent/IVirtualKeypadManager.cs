/*
 * Shows, releases and reports the version of the virtual keypad; ShowKeypad's code defaults to 0.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
	using System;

	public interface IVirtualKeypadManager
	{
		int ShowKeypad(string sdkey, string ipAddress, int keypadId, int code = 0);

		void Release();

		Version GetVersion();
	}
}
