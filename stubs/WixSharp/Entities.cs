// Stand-in for the WixSharp library (WiX toolset from C#): the entities a setup is made of, each giving
// its WiX XML element; members marked [Xml] become attributes of the element that ToXElement makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace WixSharp
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class XmlAttribute : Attribute
    {
    }

    public class Id
    {
        public Id(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public override string ToString() => Value;

        public static implicit operator string(Id id) => id?.Value;
    }

    public class WixEntity
    {
        public string Id { get; set; }

        /// <summary>
        /// The element (or elements) this entity adds to the WiX source; generic entities add theirs in Process.
        /// </summary>
        internal virtual IEnumerable<XElement> ToXml(ManagedProject project) => Enumerable.Empty<XElement>();
    }

    public interface IGenericEntity
    {
        void Process(ProcessingContext context);
    }

    public class ProcessingContext
    {
        public XElement XParent { get; set; }
    }

    public class WixExtension
    {
        public static readonly WixExtension IIs = new WixExtension("iis", "http://schemas.microsoft.com/wix/IIsExtension");

        public WixExtension(string prefix, string xmlNamespace)
        {
            Prefix = prefix;
            XmlNamespace = xmlNamespace;
        }

        public string Prefix { get; }
        public string XmlNamespace { get; }

        public XNamespace ToXNamespace() => XmlNamespace;
    }

    public static class XmlExtensions
    {
        public static XElement FindFirst(this XContainer container, string elementName)
        {
            return container.Descendants().FirstOrDefault(element => element.Name.LocalName == elementName);
        }

        /// <summary>
        /// Members marked [Xml] with a value become attributes named like the member; booleans are "yes"/"no".
        /// </summary>
        public static XElement ToXElement(this WixEntity entity, XName elementName)
        {
            var element = new XElement(elementName);
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            var members = entity.GetType().GetFields(flags).Select(field => (MemberInfo)field)
                .Concat(entity.GetType().GetProperties(flags).Where(property => property.GetIndexParameters().Length == 0))
                .Where(member => member.IsDefined(typeof(XmlAttribute), true));
            foreach (var member in members)
            {
                var value = member is FieldInfo field ? field.GetValue(entity) : ((PropertyInfo)member).GetValue(entity);
                if (value != null)
                {
                    element.SetAttributeValue(member.Name, value is bool flag ? (flag ? "yes" : "no") : value.ToString());
                }
            }

            return element;
        }
    }

    public class PropertyRef : WixEntity
    {
        public PropertyRef(Id id)
        {
            Id = id;
        }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            yield return new XElement("PropertyRef", new XAttribute("Id", Id));
        }
    }

    public class LaunchCondition : WixEntity
    {
        public LaunchCondition(string value, string message)
        {
            Value = value;
            Message = message;
        }

        public string Value { get; }
        public string Message { get; }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            yield return new XElement("Condition", new XAttribute("Message", Message), new XCData(Value));
        }
    }

    public class Property : WixEntity
    {
        public Property(string name, string value)
        {
            Id = name;
            Value = value;
        }

        public string Value { get; }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            yield return new XElement("Property", new XAttribute("Id", Id), new XAttribute("Value", Value));
        }
    }

    /// <summary>
    /// Only the machine hive (HKLM) is searched.
    /// </summary>
    public enum RegistryHive
    {
        LocalMachine
    }

    public class RegValueProperty : WixEntity
    {
        /// <summary>
        /// The root argument is ignored here, so the search is always written with Root HKLM;
        /// WixSharp writes the hive it is given.
        /// </summary>
        public RegValueProperty(Id id, string name, RegistryHive root, string key, string value)
        {
            Id = id;
            Name = name;
            Key = key;
            EntryName = value;
        }

        public string Name { get; }
        public string Key { get; }
        public string EntryName { get; }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            yield return new XElement("Property", new XAttribute("Id", Name),
                new XElement("RegistrySearch",
                    new XAttribute("Id", Id + "_RegSearch"),
                    new XAttribute("Root", "HKLM"),
                    new XAttribute("Key", Key),
                    new XAttribute("Name", EntryName),
                    new XAttribute("Type", "raw")));
        }
    }

    /// <summary>
    /// A folder; the entities that are not folders go into one component of its own, which the
    /// generic entities then fill through Process.
    /// </summary>
    public class Dir : WixEntity
    {
        public Dir(Id id, string targetPath, params WixEntity[] items)
        {
            Id = id;
            // The whole targetPath becomes one Directory Name here. WixSharp splits a path with
            // backslashes into nested directories and maps names such as %ProgramFiles% to the
            // standard installer folders.
            Name = targetPath;
            Items = items;
        }

        public string Name { get; }
        public WixEntity[] Items { get; }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            var directory = new XElement("Directory", new XAttribute("Id", Id), new XAttribute("Name", Name));
            var content = Items.Where(item => !(item is Dir)).ToList();
            if (content.Any())
            {
                var component = new XElement("Component",
                    new XAttribute("Id", Id),
                    new XAttribute("Guid", project.ComponentGuid(Id)),
                    new XAttribute("KeyPath", "yes"));
                directory.Add(component);
                foreach (var item in content)
                {
                    component.Add(item.ToXml(project));
                }

                project.Components.Add(Id);
            }

            foreach (var dir in Items.OfType<Dir>())
            {
                directory.Add(dir.ToXml(project));
            }

            foreach (var generic in content.OfType<IGenericEntity>())
            {
                generic.Process(new ProcessingContext { XParent = directory });
            }

            yield return directory;
        }
    }

    public class WebSite : WixEntity
    {
        public WebSite(Id id, string description, string addressDefinition)
        {
            Id = id;
            Description = description;
            AddressDefinition = addressDefinition;
        }

        public string Description { get; }

        /// <summary>
        /// "address:port", the address "*" meaning every address.
        /// </summary>
        public string AddressDefinition { get; }

        public Dictionary<string, string> Attributes { get; set; } = new Dictionary<string, string>();

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            XNamespace iis = WixExtension.IIs.ToXNamespace();
            var address = AddressDefinition.Split(':');
            yield return new XElement(iis + "WebSite",
                new XAttribute("Id", Id),
                new XAttribute("Description", Description),
                Attributes.Select(attribute => new XAttribute(attribute.Key, attribute.Value)),
                new XElement(iis + "WebAddress",
                    new XAttribute("Id", Id + "_Address"),
                    new XAttribute("IP", address[0]),
                    new XAttribute("Port", address[1])));
        }
    }

    public class WebAppPool : WixEntity
    {
        /// <param name="attributesDefinition">"Name=value;Name=value" pairs written as attributes.</param>
        public WebAppPool(string name, string attributesDefinition)
        {
            Id = name;
            Name = name;
            AttributesDefinition = attributesDefinition;
        }

        public string Name { get; }
        public string AttributesDefinition { get; }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            XNamespace iis = WixExtension.IIs.ToXNamespace();
            yield return new XElement(iis + "WebAppPool",
                new XAttribute("Id", Id),
                new XAttribute("Name", Name),
                AttributesDefinition.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(pair => pair.Split(new[] { '=' }, 2))
                    .Select(pair => new XAttribute(pair[0].Trim(), pair[1].Trim())));
        }
    }

    /// <summary>
    /// An IIS virtual directory for the folder it is placed in, with its application in WebAppPool.
    /// The site is referenced, not installed, so it is written beside the product's directories.
    /// </summary>
    public class IISVirtualDir : WixEntity
    {
        public string Name { get; set; }
        public string AppName { get; set; }
        public WebSite WebSite { get; set; }
        public WebAppPool WebAppPool { get; set; }

        internal override IEnumerable<XElement> ToXml(ManagedProject project)
        {
            XNamespace iis = WixExtension.IIs.ToXNamespace();
            project.WebSites.Add(WebSite);
            yield return new XElement(iis + "WebVirtualDir",
                new XAttribute("Id", Name + "_VirtualDir"),
                new XAttribute("Alias", Name),
                new XAttribute("WebSite", WebSite.Id),
                new XElement(iis + "WebApplication",
                    new XAttribute("Id", AppName + "_WebApplication"),
                    new XAttribute("Name", AppName),
                    new XAttribute("WebAppPool", WebAppPool.Id)));
            foreach (var element in WebAppPool.ToXml(project))
            {
                yield return element;
            }
        }
    }
}
