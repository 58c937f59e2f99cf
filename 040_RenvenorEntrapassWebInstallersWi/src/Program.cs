/*
 * Builds the website's Windows Installer package with WixSharp. Main parses the command line into
 * Options and calls BuildMsi only when parsing succeeds. BuildMsi declares the IIS prerequisites
 * as launch conditions, an IIS virtual directory and app pool under the IIS web root, and the
 * ordered chain of custom actions. After WixSharp generates the WiX source, a handler injects a
 * desktop shortcut component whose target is a property that those actions fill in at install
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CommandLine;
using WixSharp;
using WixSharp.CommonTasks;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // A relative path, so it resolves against the working directory the builder is started
            // from.
            Compiler.WixLocation = @"..\..\packages\WixSharp.wix.bin.3.11.2\tools\bin";

            var options = new Options();
            // Bad arguments print the help text and no MSI is built.
            if (Parser.Default.ParseArguments<Options>(args).WithParsed(parsed => options = parsed) is Parsed<Options>)
            {
                // BuildMsi returns the path of the built MSI, which is not used here.
                _ = BuildMsi(options);
            }
        }

        private static string BuildMsi(Options options)
        {
            // The launch conditions start with "Installed OR", so repair and uninstall skip them.
            // The "#" prefix makes the registry version compare as an integer, and the condition
            // accepts 6 or any value of 7 and above. The outer directory's id is the IISROOT
            // property read from PathWWWRoot, so INSTALLDIR resolves to, for example,
            // C:\inetpub\wwwroot\EntrapassWeb. EmptyDir adds CreateFolder so the folder is created
            // even though no files are declared in it. The shortcut URL property starts as a
            // placeholder until DefaultBindings sets it.
            const string productName = "Entrapass Website";

            // set up properties that we need to calculate

            var setup = new ManagedProject(
                productName,
                // ensure minimum IIS version requirements
                new PropertyRef(Constants.IisMajorVersionId),
                new LaunchCondition($"Installed OR ({Constants.IisMajorVersionId} AND ({Constants.IisMajorVersionId} = \"#6\" OR {Constants.IisMajorVersionId} >= \"#7\" OR {Constants.IisMajorVersionId} >= \"#10\"))",
                    "Install requires IIS 6 or later."),
                // detect hard coded web root
                new RegValueProperty(Constants.IisRootId, Constants.IisRootId, RegistryHive.LocalMachine, @"Software\Microsoft\InetStp", "PathWWWRoot"),
                new LaunchCondition($"Installed OR {Constants.IisRootId}", "IIS does not appear to be properly installed, the root directory is not set."),
                new Property("EntrapassWebShortcutBaseUrl", "does-not-matter"),
                new Dir(Constants.IisRootId, "WebDir",
                    new Dir(new Id("INSTALLDIR"),
                        Constants.DestinationFolderValue,
                            new IISVirtualDir
                            {
                                Name = Constants.DestinationFolderValue,
                                AppName = Constants.DestinationFolderValue,
                                WebSite = new WebSite(new Id("DefaultWebSite"), "Default Web Site", "*:80")
                                {
                                    Attributes = new Dictionary<string, string> {{"SiteId", "*"}}
                                },
                                WebAppPool = new WebAppPool("EntrapassAppPool", 
                                    "ManagedRuntimeVersion=v4.0;ManagedPipelineMode=Integrated")
                            },
                        new EmptyDir(),
                        // Install the correct IIS extension
                        // 32-bit
                        new IISServiceExtension(new Id("ExtensionAspNet4_32"), true, @"%windir%\Microsoft.NET\Framework\v4.0.30319\aspnet_isapi.dll", "ASP.NET v4.0.30319", "ASP.NET v4.0.30319 (32 bit)"),
                        // 64-bit
                        new IISServiceExtension(new Id("ExtensionAspNet4_64"), true, @"%windir%\Microsoft.NET\Framework64\v4.0.30319\aspnet_isapi.dll", "ASP.NET v4.0.30319", "ASP.NET v4.0.30319 (64 bit)"))))
            {
                // The fixed GUID ties all builds to one upgrade family, and because MajorUpgrade
                // allows downgrades, installing any build replaces the installed one. The product
                // version is taken from this builder's own assembly version.
                GUID = new Guid("093B062F-9B2A-4CFE-A701-5E2673D02B1F"),
                Version = Assembly.GetExecutingAssembly().GetName().Version,
                Platform = options.Platform,
                InstallScope = InstallScope.perMachine,
                MajorUpgrade = new MajorUpgrade()
                {
                    AllowDowngrades = true
                },
                UI = WUI.WixUI_ProgressOnly,
                ControlPanelInfo =
                {
                    Manufacturer = "Renvenor International Ltd.",
                    ProductIcon = "IconEntrapass.ico"
                }
            };
            // The IIs extension provides the virtual directory, web site, app pool and service
            // extension elements, as well as the IISMAJORVERSION property.
            setup.IncludeWixExtension(WixExtension.IIs);

            // The handler edits the generated WiX XML before it is compiled, so its additions end
            // up in the MSI.
            setup.WixSourceGenerated += Compiler_WixSourceGenerated;

            // Step.PreviousAction chains each action after the one listed before it:
            // BackupWebConfig, then CopyExtraFiles, WebConfigTransformFromBak and RegisterIis.
            // Moving CopyExtraFiles ahead of the backup would lose the existing settings.
            // DefaultBindings must run before CreateShortcuts so that EntrapassUrl is built from a
            // real base URL.
            setup.Actions = new WixSharp.Action[]
            {
                    new ElevatedManagedAction(CustomActions.WakeIisServiceUp, Return.check, When.After, Step.StartServices, Condition.NOT_Installed),
                    new ElevatedManagedAction(CustomActions.BackupWebConfig, Return.check, When.Before, Step.InstallFinalize, Condition.NOT_Installed),
                    new ElevatedManagedAction(CustomActions.CopyExtraFiles, Return.check, When.After, Step.PreviousAction, Condition.NOT_Installed) 
                    {
                        UsesProperties = "DestinationFolder=[INSTALLDIR];SourceDir=[OriginalDatabase]"
                    },
                    new ElevatedManagedAction(CustomActions.WebConfigTransformFromBak, Return.check, When.After, Step.PreviousAction, Condition.NOT_Installed),
                    new ElevatedManagedAction(CustomActions.RegisterIis, Return.check, When.After, Step.PreviousAction, Condition.NOT_Installed),
                    new ManagedAction(CustomActions.DefaultBindings, Return.check, When.After, Step.InstallInitialize, Condition.NOT_Installed) { UsesProperties = "EntrapassWebShortcutBaseUrl" },
                    // Set Create Shortcuts executable link
                    new SetPropertyAction("EntrapassUrl", $"[EntrapassWebShortcutBaseUrl]/{Constants.DestinationFolderValue}", Return.check, When.Before, Step.CreateShortcuts, Condition.Always),
                    new ElevatedManagedAction(CustomActions.DeleteDestinationFolder, Return.check, When.Before, Step.InstallFinalize, $"(NOT UPGRADINGPRODUCTCODE) AND (REMOVE=\"ALL\")")
            };

            // -sval makes light skip ICE validation while linking.
            setup.LightOptions += @" -sval";

            return setup.BuildMsi(options.OutputName);
        }

        private static void Compiler_WixSourceGenerated(XDocument document)
        {
            CreateDesktopShortcut(document);
        }

        /// <summary>
        /// Creates the desktop shortcut.
        /// This is required due to certain LOB users using the IIS site link from the Windows Server itself.
        /// As opposed to the client PC.
        /// </summary>
        private static void CreateDesktopShortcut(XDocument document)
        {
            // install a custom desktop shortcut
            var desktopInstallerXElement = new XElement("Directory",
                new XAttribute("Id", "DesktopFolder"),
                new XAttribute("Name", "Desktop"),
                new XElement("Component",
                    new XAttribute("Id", "ApplicationShortcutDesktop"),
                    new XAttribute("Guid", "15E42B19-91F2-4C01-91B5-0B80A5652265"),
                    new XElement("RegistryValue",
                        new XAttribute("Root", "HKCU"),
                        new XAttribute("Key", $"Software/{Constants.ProductName}"),
                        new XAttribute("Name", "installed"),
                        new XAttribute("Type", "integer"),
                        new XAttribute("Value", "1"),
                        new XAttribute("KeyPath", "yes")),
                    new XElement("Shortcut",
                        new XAttribute("Id", "ApplicationDesktopShortcut"),
                        new XAttribute("Name", Constants.ProductName),
                        new XAttribute("Description", Constants.ProductName),
                        new XAttribute("Target", "[EntrapassUrl]"),
                        new XAttribute("Icon", "app_icon.ico")),
                    new XElement("RemoveFolder",
                        new XAttribute("Id", "DesktopFolder"),
                        new XAttribute("On", "uninstall"))));
            // DesktopFolder is inserted as the first child of the first Directory element in the
            // generated source. Its component uses an HKCU registry value as the key path, because
            // Windows Installer requires that for a component holding a per-user shortcut.
            document.Root.FindFirst("Directory").AddFirst(desktopInstallerXElement);

            // reference the shortcut component from the feature
            var feature = document.Root.FindFirst("Feature");
            // Without this ComponentRef no feature installs the shortcut component; only the first
            // Feature element receives it.
            feature.Add(new XElement("ComponentRef", new XAttribute("Id", "ApplicationShortcutDesktop")));
        }
    }
}
