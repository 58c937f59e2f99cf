using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.Views.Operation.Reports;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The pages the desktop client opens by address: WPF finds a page's compiled XAML (BAML) in the
    /// Views assembly's resources under the lowercased path of its address. The pages are WPF, which
    /// Mono cannot run: the addresses and the built names are read.
    /// </summary>
    public class PageResourcesTests
    {
        private const string Component = "/Renvenor.Entrapass.Views;component/";

        /// <summary>
        /// Every address of NavigationExtensions' helpers and of the pages' XAML (Master's frame
        /// starts on BootStrapper.xaml) names a page the built Views assembly holds.
        /// </summary>
        [Fact]
        public void EveryPageTheProgramOpensIsBuiltUnderItsAddress()
        {
            var views = typeof(ExportManager).Assembly;
            var resources = new Dictionary<string, string>();
            using (var reader = new ResourceReader(views.GetManifestResourceStream("Renvenor.Entrapass.Views.g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    var baml = new MemoryStream();
                    ((Stream)entry.Value).CopyTo(baml);
                    resources.Add((string)entry.Key, Encoding.UTF8.GetString(baml.ToArray()));
                }
            }

            var navigation = typeof(NavigationExtensions);
            var addresses = navigation.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .SelectMany(method => Strings(method, navigation.Module))
                .Concat(resources.Values.SelectMany(baml => Regex.Matches(baml, Regex.Escape(Component) + @"[\w/]+\.xaml").Cast<Match>().Select(m => m.Value)))
                .Where(text => text.StartsWith(Component))
                .Distinct().ToList();

            Assert.Contains(Component + "BootStrapper.xaml", resources["master.baml"]);
            Assert.Contains(Component + "HardwareSetup/Input/HardwareSetupInputsView.xaml", addresses);
            Assert.All(addresses, address => Assert.Contains(address.Substring(Component.Length).ToLowerInvariant().Replace(".xaml", ".baml"), resources.Keys));
        }

        /// <summary>
        /// The string constants of a method's body: what its bytes that read as an ldstr (0x72) of a
        /// string token (0x70……) name.
        /// </summary>
        private static IEnumerable<string> Strings(MethodInfo method, System.Reflection.Module module)
        {
            var il = method.GetMethodBody().GetILAsByteArray();
            var strings = new List<string>();
            for (var i = 0; i + 4 < il.Length; i++)
            {
                if (il[i] != 0x72 || il[i + 4] != 0x70)
                    continue;
                try
                {
                    strings.Add(module.ResolveString(BitConverter.ToInt32(il, i + 1)));
                }
                catch (ArgumentException)
                {
                    // An operand's bytes, not an ldstr.
                }
            }
            return strings;
        }
    }
}
