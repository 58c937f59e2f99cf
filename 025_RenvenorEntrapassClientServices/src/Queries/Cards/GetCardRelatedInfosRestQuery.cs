/*
 * Retrieves the related information of one card as a CardRelatedInfosDTO. It follows the same
 * build, trace, query and deserialize sequence as the badge query, with no extra parameters.
 */
using System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
	internal class GetCardRelatedInfosRestQuery : BaseEntrapassRest
	{
		private readonly string cardId;
		private readonly Guid sdKey;

		public GetCardRelatedInfosRestQuery(Guid sdKey, string cardId)
		{
			this.sdKey = sdKey;
			this.cardId = cardId;
		}

		public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
		{
			// The card id fills the {0} placeholder, so card 42 yields CardRelatedInfos/42. sdKey
			// supplies the session for the request.
			var builder = QueryBuilder.Create(endPoint)
				.FormatedEndpoint("CardRelatedInfos/{0}", cardId)
				.SessionKey(sdKey)
				.NoBuiltinCache()
				.CatchExceptions();
			Tracer.Write(builder);
			var query = builder.ToQuery();
			Func<QueryResponse, IRestResponse> f = r =>
			{
				return DeserializeWithoutNamespaces<CardRelatedInfosDTO, CardRelatedInfosDTO>(r.Stream);
			};
			return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, f);
		}
	}
}
