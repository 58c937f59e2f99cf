/*
 * Holds two flags telling whether HDVR or video edge installation is needed.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
	public interface IPackagesVideoVersionInfo
	{
		bool HDVRInstallationIsNeeded { set; get; }

		bool VideoEdgeInstallationIsNeeded { set; get; }		
	}
}
