/*
 * Asks the server to reload firmware on the controller described by a KTESInfo, by sending a PUT
 * to ControllerReloadFirmware with the controller ID as the id parameter and the caller's session
 * key.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{	
	public class UpdateKTESFirmwareRestCommand : BaseEntrapassRest
	{
		private readonly KTESInfo input;
		private readonly Guid sdKey;

		public UpdateKTESFirmwareRestCommand(Guid sdKey, KTESInfo input)
		{
			this.sdKey = sdKey;
			this.input = input;
		}

		public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
		{
			var builder = QueryBuilder.Create(endPoint).Put()
				.Endpoint("ControllerReloadFirmware")
				.Param("id", input.ID.ToString())
				.SessionKey(sdKey)
				.NoBuiltinCache()
				.CatchExceptions();
			Tracer.Write(builder);
			var query = builder.ToQuery();
			// The response mapper ignores the returned stream and always yields
			// RestResponse.Empty, so callers get no data back from this command.
			return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, _ => RestResponse.Empty);
		}
	}
}
