/*
 * Runs a general search that returns data rows. The constructor takes eleven strings that describe
 * what to read, and ExecuteAsync sends each one as a URL parameter on a GET to GetFind, reading
 * the rows as ArrayOfSmartLinkDataRowDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFindCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string componentID;

        private readonly string subComponentID;

        private readonly string filter;

        private readonly string contains;

        /// <summary>
        /// Settings such as numberToRead, listIndex and includeUndefined are kept as strings, so
        /// this class neither parses nor checks them and sends them as the caller wrote them.
        /// </summary>
        private readonly string numberToRead;

        private readonly string listIndex;

        private readonly string listStartValue;

        private readonly string includeUndefined;

        private readonly string extraFields;

        private readonly string allCardNumber;

        private readonly string listFieldFilter;

        /// <summary>
        /// All eleven parameters are positional strings, so swapping two arguments still compiles
        /// but sends values under the wrong names; pass them in the declared order.
        /// </summary>
        public GetFindCommandQuery(string componentID, string subComponentID, string filter, string contains, string numberToRead, string listIndex, string listStartValue, string includeUndefined, string extraFields, string allCardNumber, string listFieldFilter)
        {
            this.componentID = componentID;
            this.subComponentID = subComponentID;
            this.filter = filter;
            this.contains = contains;
            this.numberToRead = numberToRead;
            this.listIndex = listIndex;
            this.listStartValue = listStartValue;
            this.includeUndefined = includeUndefined;
            this.extraFields = extraFields;
            this.allCardNumber = allCardNumber;
            this.listFieldFilter = listFieldFilter;
        }

		public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// Each URL parameter name matches its field name exactly, including the capital ID in
			// componentID and subComponentID, and the UrlParameter calls follow the constructor's
			// order.
			return QueryBuilder.Create(system.Uri).Endpoint("GetFind").SessionKey(sessionKey).UrlParameter("componentID",componentID).UrlParameter("subComponentID",subComponentID).UrlParameter("filter",filter).UrlParameter("contains",contains).UrlParameter("numberToRead",numberToRead).UrlParameter("listIndex",listIndex).UrlParameter("listStartValue",listStartValue).UrlParameter("includeUndefined",includeUndefined).UrlParameter("extraFields",extraFields).UrlParameter("allCardNumber",allCardNumber).UrlParameter("listFieldFilter",listFieldFilter).Get()
                .ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
		}
	}
}
