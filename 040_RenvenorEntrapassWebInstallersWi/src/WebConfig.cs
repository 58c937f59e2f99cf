/*
 * Holds a loaded web.config and its appSettings element, which are edited and saved together.
 */
using System.Xml.Linq;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    public class WebConfig
    {
        public XDocument Document { get; set; }
        public XElement AppSettings { get; set; }
    }
}
