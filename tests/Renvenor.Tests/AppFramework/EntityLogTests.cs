/*
 * Checks the CSV line an operator log entry writes when some directory properties are unset, and
 * how ToEnum reads a system name into SystemType with a fallback.
 */
using System;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;
using Xunit;

namespace Renvenor.Tests.AppFramework
{
    public class EntityLogTests
    {
        [Fact]
        public void OperatorCsvLineNamesThePropertiesTheDirectoryLeftEmpty()
        {
            var op = new OperatorInfo { Name = "John Doe", LdapUniqueId = Guid.Empty, OperatorLoginName = "jdoe", Email = null };

            var csv = new RenvenorOperatorLogEntry(RenvenorLogCategory.Operator, op, "Modify", new InvalidOperationException("refused")).GetCsvMessage();

            // Splitting on commas works only because no field here contains one; column 0 is left
            // unchecked.
            var columns = csv.Split(',');
            Assert.Equal(5, columns.Length);
            Assert.Equal("Modify", columns[1]);
            Assert.Equal("operator: John Doe (00000000-0000-0000-0000-000000000000)", columns[2]);
            // The null Email is listed, while OperatorLoginName, which is set, and
            // OperatorExpiryDate are not.
            Assert.StartsWith("Missing properties from LDAP: OperatorDomainName - ", columns[3]);
            Assert.Contains(" - Email - ", columns[3]);
            Assert.EndsWith(" - LdapTemplate", columns[3]);
            Assert.DoesNotContain("OperatorExpiryDate", columns[3]);
            Assert.DoesNotContain("OperatorLoginName", columns[3]);
            Assert.Equal("refused", columns[4]);
        }

        /// <summary>
        /// The cases cover a short text, a numeric text and a text matching neither, which falls
        /// back to the given default.
        /// </summary>
        [Theory]
        [InlineData("ge", SystemType.Global)]
        [InlineData("2", SystemType.Corporate)]
        [InlineData("STANDALONE", SystemType.Unknown)]
        public void SystemNameIsReadByNameOrNumberElseDefault(string systemName, SystemType expected)
        {
            Assert.Equal(expected, systemName.ToEnum(SystemType.Unknown));
        }
    }
}
