// Stand-in for the WixSharp library (WiX toolset from C#): the project, its custom actions and
// BuildMsi, which writes the generated WiX source (.wxs) instead of running the WiX compiler and linker.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Microsoft.Deployment.WindowsInstaller;

namespace WixSharp
{
    public delegate ActionResult CustomActionMethod(Session session);

    public delegate void XDocumentGeneratedDelegate(XDocument document);

    public static class Compiler
    {
        /// <summary>
        /// Where the WiX binaries are; kept only, as no WiX tool is run.
        /// </summary>
        public static string WixLocation { get; set; }
    }

    public enum Platform
    {
        x86,
        x64
    }

    public enum InstallScope
    {
        perMachine
    }

    public enum WUI
    {
        WixUI_ProgressOnly
    }

    public enum Return
    {
        check
    }

    public enum When
    {
        After,
        Before
    }

    public class Step
    {
        public static readonly Step InstallInitialize = new Step("InstallInitialize");
        public static readonly Step StartServices = new Step("StartServices");
        public static readonly Step CreateShortcuts = new Step("CreateShortcuts");
        public static readonly Step InstallFinalize = new Step("InstallFinalize");
        /// <summary>
        /// The action listed just before this one in the project's Actions.
        /// </summary>
        public static readonly Step PreviousAction = new Step(null);

        private Step(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public class Condition
    {
        public static readonly Condition Always = new Condition("1");
        public static readonly Condition NOT_Installed = new Condition("NOT Installed");

        public Condition(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public static implicit operator Condition(string value) => new Condition(value);
    }

    public class MajorUpgrade
    {
        public bool AllowDowngrades { get; set; }
    }

    public class ProductInfo
    {
        public string Manufacturer { get; set; }
        public string ProductIcon { get; set; }
    }

    public abstract class Action : WixEntity
    {
        protected Action(Return returnType, When when, Step step, Condition condition)
        {
            Return = returnType;
            When = when;
            Step = step;
            Condition = condition;
        }

        public Return Return { get; }
        public When When { get; }
        public Step Step { get; }
        public Condition Condition { get; }
    }

    public class ManagedAction : Action
    {
        public ManagedAction(CustomActionMethod action, Return returnType, When when, Step step, Condition condition)
            : base(returnType, when, step, condition)
        {
            Method = action;
            Id = action.Method.Name;
        }

        public CustomActionMethod Method { get; }

        /// <summary>
        /// "NAME" or "NAME=value" entries, separated by ';' or ','; a deferred action gets them as its CustomActionData.
        /// </summary>
        public string UsesProperties { get; set; } = "INSTALLDIR";

        internal virtual bool Deferred => false;
    }

    public class ElevatedManagedAction : ManagedAction
    {
        public ElevatedManagedAction(CustomActionMethod action, Return returnType, When when, Step step, Condition condition)
            : base(action, returnType, when, step, condition)
        {
        }

        internal override bool Deferred => true;
    }

    public class SetPropertyAction : Action
    {
        public SetPropertyAction(string propName, string value, Return returnType, When when, Step step, Condition condition)
            : base(returnType, when, step, condition)
        {
            Id = "Set_" + propName;
            PropName = propName;
            Value = value;
        }

        public string PropName { get; }
        public string Value { get; }
    }

    public class ManagedProject
    {
        public ManagedProject(string name, params WixEntity[] items)
        {
            Name = name;
            Items = items;
        }

        public string Name { get; }
        public WixEntity[] Items { get; }
        public Guid GUID { get; set; }
        public Version Version { get; set; } = new Version(1, 0, 0, 0);
        public Platform Platform { get; set; }
        public InstallScope InstallScope { get; set; }
        public MajorUpgrade MajorUpgrade { get; set; }
        public WUI UI { get; set; }
        public ProductInfo ControlPanelInfo { get; } = new ProductInfo();
        public Action[] Actions { get; set; } = new Action[0];
        /// <summary>
        /// Options for the WiX linker; kept only, as no WiX tool is run.
        /// </summary>
        public string LightOptions { get; set; } = string.Empty;

        public event XDocumentGeneratedDelegate WixSourceGenerated;

        internal List<WixExtension> WixExtensions { get; } = new List<WixExtension>();
        internal List<string> Components { get; } = new List<string>();
        internal List<WebSite> WebSites { get; } = new List<WebSite>();

        internal string ComponentGuid(string componentId)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(GUID + componentId))).ToString().ToUpperInvariant();
            }
        }

        /// <summary>
        /// Generates the WiX source, hands it to WixSourceGenerated, and writes it as &lt;name&gt;.wxs
        /// beside the asked MSI path; returns the .wxs path.
        /// </summary>
        public string BuildMsi(string path)
        {
            Components.Clear();
            WebSites.Clear();
            var document = new XDocument(new XElement("Wix",
                WixExtensions.Select(extension => new XAttribute(XNamespace.Xmlns + extension.Prefix, extension.XmlNamespace)),
                GenerateProduct()));

            WixSourceGenerated?.Invoke(document);

            XNamespace wix = "http://schemas.microsoft.com/wix/2006/wi";
            foreach (var element in document.Root.DescendantsAndSelf().Where(element => element.Name.Namespace == XNamespace.None))
            {
                element.Name = wix + element.Name.LocalName;
            }

            var wxsPath = Path.ChangeExtension(Path.GetFullPath(path), ".wxs");
            document.Save(wxsPath);
            return wxsPath;
        }

        private XElement GenerateProduct()
        {
            var product = new XElement("Product",
                new XAttribute("Id", "*"),
                new XAttribute("Name", Name),
                new XAttribute("Language", "1033"),
                new XAttribute("Codepage", "Windows-1252"),
                new XAttribute("Version", Version),
                new XAttribute("UpgradeCode", GUID.ToString().ToUpperInvariant()),
                new XAttribute("Manufacturer", ControlPanelInfo.Manufacturer ?? string.Empty),
                new XElement("Package",
                    new XAttribute("InstallerVersion", "200"),
                    new XAttribute("Compressed", "yes"),
                    new XAttribute("InstallScope", InstallScope),
                    new XAttribute("Platform", Platform)),
                new XElement("Media", new XAttribute("Id", "1"), new XAttribute("Cabinet", "cab1.cab"), new XAttribute("EmbedCab", "yes")));

            if (MajorUpgrade != null)
            {
                product.Add(new XElement("MajorUpgrade", new XAttribute("AllowDowngrades", MajorUpgrade.AllowDowngrades ? "yes" : "no")));
            }

            if (ControlPanelInfo.ProductIcon != null)
            {
                product.Add(new XElement("Icon", new XAttribute("Id", ControlPanelInfo.ProductIcon), new XAttribute("SourceFile", ControlPanelInfo.ProductIcon)),
                    new XElement("Property", new XAttribute("Id", "ARPPRODUCTICON"), new XAttribute("Value", ControlPanelInfo.ProductIcon)));
            }

            var targetDir = new XElement("Directory", new XAttribute("Id", "TARGETDIR"), new XAttribute("Name", "SourceDir"));
            foreach (var item in Items)
            {
                if (item is Dir)
                {
                    targetDir.Add(item.ToXml(this));
                }
                else
                {
                    product.Add(item.ToXml(this));
                }
            }

            product.Add(targetDir);
            product.Add(WebSites.Distinct().SelectMany(site => site.ToXml(this)));
            product.Add(new XElement("Feature",
                new XAttribute("Id", "Complete"), new XAttribute("Title", "Complete"), new XAttribute("Level", "1"),
                Components.Select(component => new XElement("ComponentRef", new XAttribute("Id", component)))));
            AddActions(product);
            product.Add(new XElement("UIRef", new XAttribute("Id", UI)));
            return product;
        }

        /// <summary>
        /// Managed actions run from the custom-action DLL built beside the assembly that holds them;
        /// each action is sequenced in InstallExecuteSequence by its When, Step and Condition.
        /// </summary>
        private void AddActions(XElement product)
        {
            var sequence = new XElement("InstallExecuteSequence");
            string previous = null;
            foreach (var action in Actions)
            {
                var attributes = new List<XAttribute>();
                if (action is ManagedAction managed)
                {
                    // The stub only refers to a file named after the action's assembly plus
                    // _CA.dll as the Binary source. WixSharp itself packs the assembly that holds
                    // the managed actions into that custom-action DLL, and nothing here builds it.
                    var binaryId = managed.Method.Method.DeclaringType.Assembly.GetName().Name + "_CA";
                    if (product.Elements("Binary").All(binary => (string)binary.Attribute("Id") != binaryId))
                    {
                        product.Add(new XElement("Binary", new XAttribute("Id", binaryId), new XAttribute("SourceFile", binaryId + ".dll")));
                    }

                    attributes.Add(new XAttribute("BinaryKey", binaryId));
                    attributes.Add(new XAttribute("DllEntry", managed.Id));
                    attributes.Add(new XAttribute("Execute", managed.Deferred ? "deferred" : "immediate"));
                    if (managed.Deferred)
                    {
                        attributes.Add(new XAttribute("Impersonate", "no"));
                        product.Add(new XElement("CustomAction",
                            new XAttribute("Id", "Set_" + managed.Id + "_Props"),
                            new XAttribute("Property", managed.Id),
                            new XAttribute("Value", CustomActionData(managed.UsesProperties))));
                        sequence.Add(new XElement("Custom", new XAttribute("Action", "Set_" + managed.Id + "_Props"), new XAttribute("Before", managed.Id)));
                    }
                }
                else if (action is SetPropertyAction setProperty)
                {
                    attributes.Add(new XAttribute("Property", setProperty.PropName));
                    attributes.Add(new XAttribute("Value", setProperty.Value));
                }

                product.Add(new XElement("CustomAction", new XAttribute("Id", action.Id), new XAttribute("Return", action.Return), attributes));
                var step = action.Step == Step.PreviousAction ? previous : action.Step.Value;
                sequence.Add(new XElement("Custom",
                    new XAttribute("Action", action.Id),
                    new XAttribute(action.When.ToString(), step),
                    new XCData(action.Condition.Value)));
                previous = action.Id;
            }

            product.Add(sequence);
        }

        private static string CustomActionData(string usesProperties)
        {
            return string.Join(";", usesProperties.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Trim())
                .Select(entry => entry.Contains("=") ? entry : $"{entry}=[{entry}]"));
        }
    }
}
