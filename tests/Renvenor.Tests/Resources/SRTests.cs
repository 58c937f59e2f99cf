/*
 * Checks the web UI's string resources. One test reads a key through SR and through the resource
 * manager in both languages. The other uses Blank to check that every enum member the screens list
 * via EnumHelper has a text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;

namespace Renvenor.Tests.Resources
{
    public class SRTests
    {
        [Fact]
        public void KeyUsedByTheWebUiHasTextInPrimaryAndSecondaryLanguage()
        {
            // The text of this key is the key name itself, as read through the generated property.
            Assert.Equal("CardInformationNumber", SR.CardInformationNumber);

            Assert.Equal("ConnectionInformation", SR.ResourceManager.GetString("ConnectionInformation", new CultureInfo("en-US")));
            // fr-CA gives the same text as en-US for this key.
            Assert.Equal("ConnectionInformation", SR.ResourceManager.GetString("ConnectionInformation", new CultureInfo("fr-CA")));
        }

        /// <summary>The members of an enum that EnumHelper lists without a text.</summary>
        private static IEnumerable<string> Blank<T>() where T : struct
            => EnumHelper.ToOrderedDictionary<T>().Where(item => item.Value == null).Select(item => typeof(T).Name + "." + item.Key);

        [Fact]
        public void EveryEnumMemberTheScreensListThroughEnumHelperHasAText()
        {
            // Each blank member is named Type.Member, so a failure lists exactly which enum values
            // lack a text.
            var blank = Blank<ScheduleAction>().Concat(Blank<RecurringType>()).Concat(Blank<OpeningMode>()).Concat(Blank<AntiPassBackType>())
                .Concat(Blank<DoubleSwipeAction>()).Concat(Blank<TripleSwipeAction>()).Concat(Blank<AsciiKeypadCode>())
                .Concat(Blank<InputReaderCommunicationProtocolType>()).Concat(Blank<InputResistorTypes>()).Concat(Blank<KeypadTypes>())
                .Concat(Blank<KtSubTypes>()).Concat(Blank<VitalLEDsType>()).Concat(Blank<ModuleTerminal1Usage>()).Concat(Blank<ModuleTerminal2Usage>())
                .Concat(Blank<KTESWiegandOutputFormat>()).Concat(Blank<TenantProfiles>()).Concat(Blank<TenantLanguages>());

            Assert.Empty(blank);
        }
    }
}
