/*
 * Lists door exceptions from the DoorExceptions endpoint as an ArrayOfSmartLinkDataRowDto. The
 * constructor captures eight string settings, and each is forwarded as a URL parameter of the same
 * name. The query itself does no validation or conversion, so the caller supplies the exact text
 * for every setting.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetListDoorExceptionsCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        private readonly string listFilter;
        private readonly string listParent;
        private readonly string listNTM;
        private readonly string listGSI;
        private readonly string includeUndefined;
        private readonly string addRoot;
        private readonly string extendedFields;
        private readonly string physicalAddress;

        /// <summary>
        /// All eight arguments are positional strings, so swapping two of them still compiles. Keep
        /// the parameter order in line with the field assignments and the UrlParameter names below.
        /// </summary>
        public GetListDoorExceptionsCommandQuery(string listFilter, string listParent, string listNTM, string listGSI, string includeUndefined, string addRoot, string extendedFields, string physicalAddress)
        {
            this.listFilter = listFilter;
            this.listParent = listParent;
            this.listNTM = listNTM;
            this.listGSI = listGSI;
            this.includeUndefined = includeUndefined;
            this.addRoot = addRoot;
            this.extendedFields = extendedFields;
            this.physicalAddress = physicalAddress;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The eight parameters are added after the session key, in constructor order, and each
            // UrlParameter call receives the field that shares its name.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("DoorExceptions")
                               .SessionKey(sessionKey)
                               .UrlParameter("listFilter", listFilter)
                               .UrlParameter("listParent", listParent)
                               .UrlParameter("listNTM", listNTM)
                               .UrlParameter("listGSI", listGSI)
                               .UrlParameter("includeUndefined", includeUndefined)
                               .UrlParameter("addRoot", addRoot)
                               .UrlParameter("extendedFields", extendedFields)
                               .UrlParameter("physicalAddress", physicalAddress)
                               .Get()
                               .ToQuery()
                               .SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
