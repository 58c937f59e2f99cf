using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    public class FrameworkExtensionsTests
    {
        [Theory]
        [InlineData(ComparisonPredicate.Equal, false, true, false)]
        [InlineData(ComparisonPredicate.Unequal, true, false, true)]
        [InlineData(ComparisonPredicate.LessThan, true, false, false)]
        [InlineData(ComparisonPredicate.LessThanOrEqualTo, true, true, false)]
        [InlineData(ComparisonPredicate.GreaterThan, false, false, true)]
        [InlineData(ComparisonPredicate.GreaterThanOrEqualTo, false, true, true)]
        public void TextLengthIsComparedByPredicate(ComparisonPredicate predicate, bool shorter, bool same, bool longer)
        {
            Assert.Equal(shorter, 3.CompareToWithPredicate(5, predicate));
            Assert.Equal(same, 5.CompareToWithPredicate(5, predicate));
            Assert.Equal(longer, 7.CompareToWithPredicate(5, predicate));
        }
    }
}
