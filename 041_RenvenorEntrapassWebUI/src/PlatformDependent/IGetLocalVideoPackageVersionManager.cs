/*
 * Platform hook whose Execute returns a list of booleans about local video packages.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
	using System.Collections.Generic;

	public interface IGetLocalVideoPackageVersionManager
	{
		List<bool> Execute();
	}
}
