/*
 * Sends a request to the "GetListExt" endpoint with sixteen string values, all captured by the
 * constructor. Each value is forwarded as a URL parameter under a key spelled like its field,
 * after the session key. The reply is read as ArrayOfSmartLinkDataRowDto. No value is parsed,
 * checked or defaulted here, so the request carries exactly the text the caller passed, in the
 * order the chain lists it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetListExtCommandQuery : ICommandQuery<ArrayOfSmartLinkDataRowDto>
    {
        /// <summary>
        /// Every field is a string, whatever it carries, and is sent as the caller's text.
        /// </summary>
        private readonly string componentID;
        private readonly string subComponentID;
        private readonly string listFilter;
        private readonly string listParent;
        private readonly string listNTM;
        private readonly string listGSI;
        private readonly string includeUndefined;
        private readonly string addRoot;
        private readonly string extraFields;
        private readonly string noExtendedSchedule;
        private readonly string doorOrCab;
        private readonly string GSIMultiInAccount;
        private readonly string singleDoor;
        private readonly string siteSupported;
        private readonly string excludeFromDA;
        private readonly string physicalAddress;

        /// <summary>
        /// All sixteen parameters are strings in one positional list, so two swapped arguments
        /// still compile. Named arguments at the call site keep the mapping visible.
        /// </summary>
        public GetListExtCommandQuery(
            string componentID,
            string subComponentID,
            string listFilter,
            string listParent,
            string listNTM,
            string listGSI,
            string includeUndefined,
            string addRoot,
            string extraFields,
            string noExtendedSchedule,
            string doorOrCab,
            string GSIMultiInAccount,
            string singleDoor,
            string siteSupported,
            string excludeFromDA,
            string physicalAddress)
        {
            this.componentID = componentID;
            this.subComponentID = subComponentID;
            this.listFilter = listFilter;
            this.listParent = listParent;
            this.listNTM = listNTM;
            this.listGSI = listGSI;
            this.includeUndefined = includeUndefined;
            this.addRoot = addRoot;
            this.extraFields = extraFields;
            this.noExtendedSchedule = noExtendedSchedule;
            this.doorOrCab = doorOrCab;
            // GSIMultiInAccount has exactly the same name as its field, so the this. prefix on the
            // left is what makes the assignment reach the field.
            this.GSIMultiInAccount = GSIMultiInAccount;
            this.singleDoor = singleDoor;
            this.siteSupported = siteSupported;
            this.excludeFromDA = excludeFromDA;
            this.physicalAddress = physicalAddress;
        }

        public Task<ArrayOfSmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // There is one UrlParameter call per field. Adding a value means adding a field, a
            // constructor parameter, an assignment and a call here. The key string, not the field
            // name, is what appears in the request.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("GetListExt")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("componentID", componentID)
                                           .UrlParameter("subComponentID", subComponentID)
                                           .UrlParameter("listFilter", listFilter)
                                           .UrlParameter("listParent", listParent)
                                           .UrlParameter("listNTM", listNTM)
                                           .UrlParameter("listGSI", listGSI)
                                           .UrlParameter("includeUndefined", includeUndefined)
                                           .UrlParameter("addRoot", addRoot)
                                           .UrlParameter("extraFields", extraFields)
                                           .UrlParameter("noExtendedSchedule", noExtendedSchedule)
                                           .UrlParameter("doorOrCab", doorOrCab)
                                           .UrlParameter("GSIMultiInAccount", GSIMultiInAccount)
                                           .UrlParameter("singleDoor", singleDoor)
                                           .UrlParameter("siteSupported", siteSupported)
                                           .UrlParameter("excludeFromDA", excludeFromDA)
                                           .UrlParameter("physicalAddress", physicalAddress)
                                           .Get();

            // The task is returned without awaiting it, so failures during sending surface when
            // the caller awaits it.
            return queryBuilder.ToQuery().SendAsync<ArrayOfSmartLinkDataRowDto>(cancellationToken);
        }
    }
}
