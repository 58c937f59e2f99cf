/*
 * Extends LightComponentModel with a second description string and a KtType value for door
 * components.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors
{
	public class DoorLightComponentModel : LightComponentModel
	{
		public string Description2 { get; set; }
		public KtType KtType { get; set; }
	}
}
