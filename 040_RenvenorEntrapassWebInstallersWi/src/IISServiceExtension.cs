using Microsoft.Web.Administration;
using System.Diagnostics;
using WixSharp;
using System.Xml.Linq;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    /// <summary>
    /// IIS web service extension.
    /// </summary>
    public class IISServiceExtension : WixEntity, IGenericEntity
    {
        /// <summary>
        /// A plain bool always holds a value, so every constructor must supply it, and false means
        /// the extension is declared but not allowed.
        /// </summary>
        [XmlAttribute]
        public bool Allow;

        /// <summary>
        /// The description.
        /// </summary>
        [XmlAttribute]
        public string Description;

        /// <summary>
        /// The file.
        /// </summary>
        [XmlAttribute]
        public string File;

        /// <summary>
        /// The group.
        /// </summary>
        [XmlAttribute]
        public string Group;

        /// <summary>
        /// Nullable so it can be left unset; no constructor assigns it, so it stays null unless set
        /// directly.
        /// </summary>
        [XmlAttribute]
        public bool? UIDeletable;

        ///  <summary>
        ///  Initializes a new instance of the <see cref="IISServiceExtension"/> class.
        /// </summary>
        /// <param name="allow">
        /// The allow.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        public IISServiceExtension(bool allow, string file)
            : this(allow, file, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IISServiceExtension"/> class.
        /// </summary>
        /// <param name="allow">
        /// The allow.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="group">
        /// The group.
        /// </param>
        public IISServiceExtension(bool allow, string file, string group)
            : this(allow, file, group, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IISServiceExtension"/> class.
        /// </summary>
        /// <param name="allow">
        /// The allow.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="group">
        /// The group.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        public IISServiceExtension(bool allow, string file, string group, string description)
            : this(new Id(null), allow, file, group, description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IISServiceExtension"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="allow">
        /// The allow.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        public IISServiceExtension(Id id, bool allow, string file)
            : this(id, allow, file, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IISServiceExtension"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="allow">
        /// The allow.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="group">
        /// The group.
        /// </param>
        public IISServiceExtension(Id id, bool allow, string file, string group)
            : this(id, allow, file, group, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IISServiceExtension"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="allow">
        /// The allow.
        /// </param>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="group">
        /// The group.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        public IISServiceExtension(Id id, bool allow, string file, string group, string description)
        {
            // The Id argument is assigned through the string property below, so it ends up in the
            // base entity's Id.
            Id = id;
            Allow = allow;
            File = file;
            Group = group;
            Description = description;
        }

        /// <summary>
        /// The id.
        /// </summary>
        [XmlAttribute]
        public new string Id
        {
            // Hides the base Id only to add the XmlAttribute mark, so the id is written as an
            // attribute; storage stays in the base class.
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        /// The process.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public void Process(ProcessingContext context)
        {
            // The element must be in the WiX IIS extension namespace, or the WiX compiler will not
            // recognise WebServiceExtension as an IIS element.
            XNamespace ns = WixExtension.IIs.ToXNamespace();

            // The element goes into the first Component found under the parent, so the extension
            // is installed and removed along with that component's lifetime.
            context.XParent
                   .FindFirst("Component")
                   .Add(this.ToXElement(ns + "WebServiceExtension"));
        }
    }
}
