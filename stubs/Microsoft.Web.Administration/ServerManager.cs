// Stand-in for IIS's Microsoft.Web.Administration: sites, bindings, application pools and applications
// are read from and kept in %windir%/System32/inetsrv/config/applicationHost.config (IIS's own layout),
// so the root folder is set through the windir variable; CommitChanges writes the file back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ServerManager
    {
        private readonly string path;
        private readonly XDocument document;

        public ServerManager()
        {
            path = Path.Combine(Environment.GetEnvironmentVariable("windir") ?? string.Empty, "System32", "inetsrv", "config", "applicationHost.config");
            document = XDocument.Load(path);
        }

        private XElement HostSection(string name)
        {
            return new ConfigurationElement(document.Root).GetChildElement("system.applicationHost").GetChildElement(name).Element;
        }

        public SiteCollection Sites => new SiteCollection(HostSection("sites"));

        public ApplicationPoolCollection ApplicationPools => new ApplicationPoolCollection(HostSection("applicationPools"));

        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(document.Root);
        }

        public void CommitChanges()
        {
            document.Save(path);
        }
    }

    public abstract class ConfigurationElementCollectionBase<T> : IEnumerable<T>
    {
        protected readonly XElement Parent;
        private readonly string elementName;

        protected ConfigurationElementCollectionBase(XElement parent, string elementName)
        {
            Parent = parent;
            this.elementName = elementName;
        }

        protected abstract T Wrap(XElement element);

        protected abstract XElement Unwrap(T item);

        protected IEnumerable<XElement> Elements => Parent.Elements(elementName);

        protected XElement AddElement(params object[] content)
        {
            var element = new XElement(elementName, content);
            Parent.Add(element);
            return element;
        }

        public int Count => Elements.Count();

        public T this[int index] => Wrap(Elements.ElementAt(index));

        public void Remove(T item)
        {
            Unwrap(item).Remove();
        }

        public IEnumerator<T> GetEnumerator() => Elements.Select(Wrap).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(XElement parent) : base(parent, "site") { }

        protected override Site Wrap(XElement element) => new Site(element);

        protected override XElement Unwrap(Site item) => item.Element;
    }

    public class Site
    {
        internal readonly XElement Element;

        internal Site(XElement element)
        {
            Element = element;
        }

        public string Name => (string)Element.Attribute("name");

        public BindingCollection Bindings => new BindingCollection(new ConfigurationElement(Element).GetChildElement("bindings").Element);

        public ApplicationCollection Applications => new ApplicationCollection(Element);
    }

    public class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(XElement parent) : base(parent, "binding") { }

        protected override Binding Wrap(XElement element) => new Binding(element);

        protected override XElement Unwrap(Binding item) => item.Element;
    }

    /// <summary>
    /// bindingInformation is "address:port:host", the address "*" meaning every address.
    /// </summary>
    public class Binding
    {
        internal readonly XElement Element;

        internal Binding(XElement element)
        {
            Element = element;
        }

        public string Protocol => (string)Element.Attribute("protocol");

        private string[] Information => ((string)Element.Attribute("bindingInformation") ?? "*:80:").Split(':');

        public string Host => Information.Length > 2 ? Information[2] : string.Empty;

        public IPEndPoint EndPoint => new IPEndPoint(Information[0] == "*" ? IPAddress.Any : IPAddress.Parse(Information[0]), int.Parse(Information[1]));
    }

    public class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(XElement parent) : base(parent, "application") { }

        protected override Application Wrap(XElement element) => new Application(element);

        protected override XElement Unwrap(Application item) => item.Element;

        public Application this[string path] => this.FirstOrDefault(application => application.Path == path);

        public Application Add(string path, string physicalPath)
        {
            if (this[path] != null)
            {
                throw new InvalidOperationException($"Cannot add duplicate collection entry of type 'application' with unique key attribute 'path' set to '{path}'");
            }

            return Wrap(AddElement(new XAttribute("path", path),
                new XElement("virtualDirectory", new XAttribute("path", "/"), new XAttribute("physicalPath", physicalPath))));
        }
    }

    public class Application
    {
        internal readonly XElement Element;

        internal Application(XElement element)
        {
            Element = element;
        }

        public string Path => (string)Element.Attribute("path");

        public string ApplicationPoolName
        {
            get { return (string)Element.Attribute("applicationPool"); }
            set { Element.SetAttributeValue("applicationPool", value); }
        }
    }

    public class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(XElement parent) : base(parent, "add") { }

        protected override ApplicationPool Wrap(XElement element) => new ApplicationPool(element);

        protected override XElement Unwrap(ApplicationPool item) => item.Element;

        public ApplicationPool this[string name] => this.FirstOrDefault(pool => pool.Name == name);

        public ApplicationPool Add(string name)
        {
            return Wrap(AddElement(new XAttribute("name", name)));
        }
    }

    public class ApplicationPool
    {
        internal readonly XElement Element;

        internal ApplicationPool(XElement element)
        {
            Element = element;
        }

        public string Name => (string)Element.Attribute("name");

        public string ManagedRuntimeVersion
        {
            get { return (string)Element.Attribute("managedRuntimeVersion"); }
            set { Element.SetAttributeValue("managedRuntimeVersion", value); }
        }
    }

    public class Configuration
    {
        private readonly XElement root;

        internal Configuration(XElement root)
        {
            this.root = root;
        }

        /// <summary>
        /// A section for a location path lives under &lt;location path="..."&gt;, made when missing.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            var location = root.Elements("location").FirstOrDefault(element => (string)element.Attribute("path") == locationPath);
            if (location == null)
            {
                location = new XElement("location", new XAttribute("path", locationPath));
                root.Add(location);
            }

            var section = new ConfigurationSection(location);
            foreach (var name in sectionPath.Split('/'))
            {
                section = new ConfigurationSection(section.GetChildElement(name).Element);
            }

            return section;
        }
    }

    public class ConfigurationElement
    {
        internal readonly XElement Element;

        internal ConfigurationElement(XElement element)
        {
            Element = element;
        }

        public object this[string attributeName]
        {
            get { return (string)Element.Attribute(attributeName); }
            set { Element.SetAttributeValue(attributeName, value); }
        }

        public ConfigurationElement GetChildElement(string elementName)
        {
            var child = Element.Element(elementName);
            if (child == null)
            {
                child = new XElement(elementName);
                Element.Add(child);
            }

            return new ConfigurationElement(child);
        }

        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(Element);
        }
    }

    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XElement element) : base(element) { }
    }

    public class ConfigurationElementCollection
    {
        private readonly XElement parent;

        internal ConfigurationElementCollection(XElement parent)
        {
            this.parent = parent;
        }

        public void Clear()
        {
            parent.RemoveNodes();
        }

        public ConfigurationElement CreateElement(string elementTypeName)
        {
            return new ConfigurationElement(new XElement(elementTypeName));
        }

        public ConfigurationElement AddAt(int index, ConfigurationElement element)
        {
            var children = parent.Elements().ToList();
            if (index < children.Count)
            {
                children[index].AddBeforeSelf(element.Element);
            }
            else
            {
                parent.Add(element.Element);
            }

            return element;
        }
    }
}
