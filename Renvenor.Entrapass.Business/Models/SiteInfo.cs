using System.Globalization;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A connection (a site of a gateway or cluster) as its window edits it.
    /// </summary>
    public class SiteInfo
    {
        private readonly SiteDTO site;

        public SiteInfo(SiteDTO site)
        {
            this.site = site;
        }

        /// <summary>
        /// 0 for a connection the server does not hold yet.
        /// </summary>
        public int Id
        {
            get
            {
                int id;
                return int.TryParse(site.ID, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id : 0;
            }
        }

        public string PrimaryName
        {
            get { return site.PrimaryName; }
            set { site.PrimaryName = value; }
        }

        public string ConnectionType
        {
            get { return site.ConnectionType; }
            set { site.ConnectionType = value; }
        }

        /// <summary>
        /// The server's connection for this one.
        /// </summary>
        public SiteDTO ToDTO()
        {
            return site;
        }
    }
}
