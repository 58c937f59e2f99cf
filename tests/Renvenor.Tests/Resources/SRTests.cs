using System.Globalization;
using Renvenor.Entrapass.Web.UI.Resources;
using Xunit;

namespace Renvenor.Tests.Resources
{
    public class SRTests
    {
        [Fact]
        public void KeyUsedByTheWebUiHasTextInPrimaryAndSecondaryLanguage()
        {
            Assert.Equal("CardInformationNumber", SR.CardInformationNumber);

            Assert.Equal("ConnectionInformation", SR.ResourceManager.GetString("ConnectionInformation", new CultureInfo("en-US")));
            Assert.Equal("ConnectionInformation", SR.ResourceManager.GetString("ConnectionInformation", new CultureInfo("fr-CA")));
        }
    }
}
