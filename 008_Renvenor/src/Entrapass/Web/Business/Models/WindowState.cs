namespace Renvenor.Entrapass.Web.Business.Models
{
	/// <summary>
	/// How a native window is shown; the operator space keeps it by name.
	/// </summary>
	public enum WindowState
	{
		Normal,
		Minimized,
		Maximized
	}
}
