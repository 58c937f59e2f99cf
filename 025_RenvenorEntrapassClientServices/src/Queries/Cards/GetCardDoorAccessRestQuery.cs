/*
 * Fetches the door access rows of one card by calling CardDoorAccess/{cardId} with the caller's
 * session key, and deserializes the stream into an ArrayOfSmartLinkDataRowDTO. Unlike the other
 * card queries here, this builder has no CatchExceptions step and nothing is passed to
 * Tracer.Write before the query is built.
 */
using System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Indeed.Query;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
	internal class GetCardDoorAccessRestQuery : BaseEntrapassRest
	{
		private readonly Guid sdkey;
		private readonly string cardId;
		private readonly bool includeAllDoors;

		public GetCardDoorAccessRestQuery(Guid sdkey, string cardId, bool includeAllDoors)
		{
			this.sdkey = sdkey;
			this.cardId = cardId;
			this.includeAllDoors = includeAllDoors;
		}

		public override Indeed.IAsyncData<Framework.Rest.IRestResponse> Execute(string endPoint)
		{
			// The boolean is sent as text: true gives includeAllDoors=1 and false gives
			// includeAllDoors=0.
			var builder = QueryBuilder.Create(endPoint)
				.Endpoint("CardDoorAccess/" + cardId)
				.SessionKey(sdkey)
				.Param("includeAllDoors", includeAllDoors ? "1" : "0")
				.NoBuiltinCache();
			var query = builder.ToQuery();
			// The mapper is typed to return the array DTO itself rather than IRestResponse.
			Func<QueryResponse, ArrayOfSmartLinkDataRowDTO> f = r =>
			{
				return DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO, ArrayOfSmartLinkDataRowDTO>(r.Stream);
			};
			return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, f);
		}
	}
}
