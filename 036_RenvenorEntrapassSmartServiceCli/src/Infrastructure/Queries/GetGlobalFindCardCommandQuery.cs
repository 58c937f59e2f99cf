/*
 * Runs a global card search and defines the XML shapes of its reply. GetGlobalFindCardCommandQuery
 * sends five strings as URL parameters of a GET to the GlobalFindCard endpoint with the session
 * key. The response is deserialized into GlobalFindCardsDto, whose Items hold one
 * GlobalFindCardDto per GlobalFindCard element. Each string property of a result row has a
 * ShouldSerialize method, so a null value is left out when the object is written as XML.
 */
using System.Net.Http;
using System.Xml.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetGlobalFindCardCommandQuery : ICommandQuery<GlobalFindCardsDto>
    {
        /// <summary>
        /// The field names match the URL parameter names letter for letter, including the capital
        /// first letter. The constructor parameters shadow them, which is why each assignment needs
        /// this.
        /// </summary>
        private readonly string ListFilter;
        private readonly string ListNumberToRead;
        private readonly string ListFilterType;
        private readonly string ListStartValue;
        private readonly string ListInfoFilter;

        public GetGlobalFindCardCommandQuery(string ListFilter, string ListNumberToRead, string ListFilterType, string ListStartValue, string ListInfoFilter)
        {
            this.ListFilter = ListFilter;
            this.ListNumberToRead = ListNumberToRead;
            this.ListFilterType = ListFilterType;
            this.ListStartValue = ListStartValue;
            this.ListInfoFilter = ListInfoFilter;
        }

        public Task<GlobalFindCardsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri).Endpoint("GlobalFindCard")
                                    .SessionKey(sessionKey)

                                    .UrlParameter("ListFilter", this.ListFilter)
                                    .UrlParameter("ListNumberToRead", this.ListNumberToRead)
                                    .UrlParameter("ListFilterType", this.ListFilterType)
                                    .UrlParameter("ListStartValue", this.ListStartValue)
                                    .UrlParameter("ListInfoFilter", this.ListInfoFilter)

                                    .Get().ToQuery().SendAsync<GlobalFindCardsDto>(cancellationToken);
        }
    }

    /// <summary>
    /// AnonymousType keeps this class from appearing as a named schema type. The root element must
    /// be GlobalFindCards, with no namespace.
    /// </summary>
    [XmlType(AnonymousType=true)]
    [XmlRoot(ElementName="GlobalFindCards", Namespace="", IsNullable=false)]
    public class GlobalFindCardsDto
    {

        /// <summary>
        /// XmlElement on an array makes each GlobalFindCard child a direct array entry, with no
        /// wrapping element around the list.
        /// </summary>
        [XmlElement(ElementName="GlobalFindCard", IsNullable=false, Namespace="")]
        public GlobalFindCardDto[] Items { get; set; }
    }

    [XmlType(AnonymousType=true)]
    [XmlRoot(ElementName="GlobalFindCard", Namespace="", IsNullable=false)]
    public class GlobalFindCardDto
    {

        /// <summary>
        /// PKData and AccountID are ints with no ShouldSerialize method, so they are always
        /// written, as 0 when never set.
        /// </summary>
        [XmlElement(ElementName="PKData")]
        public int PKData { get; set; }

        [XmlElement(ElementName="CardNumber")]
        public string CardNumber { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize plus the property name before writing. Returning
        /// false for null drops the CardNumber element instead of writing it, and the other string
        /// properties below follow the same rule.
        /// </summary>
        public bool ShouldSerializeCardNumber()
        {
            return CardNumber != null;
        }

        [XmlElement(ElementName="UserName")]
        public string UserName { get; set; }

        public bool ShouldSerializeUserName()
        {
            return UserName != null;
        }

        [XmlElement(ElementName="CardState")]
        public string CardState { get; set; }

        public bool ShouldSerializeCardState()
        {
            return CardState != null;
        }

        [XmlElement(ElementName="AccountID")]
        public int AccountID { get; set; }

        [XmlElement(ElementName="Description")]
        public string Description { get; set; }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        [XmlElement(ElementName="CardInfoField")]
        public string CardInfoField { get; set; }

        public bool ShouldSerializeCardInfoField()
        {
            return CardInfoField != null;
        }

        [XmlElement(ElementName="CardInfo")]
        public string CardInfo { get; set; }

        public bool ShouldSerializeCardInfo()
        {
            return CardInfo != null;
        }
    }
}
