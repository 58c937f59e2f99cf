/*
 * Reads an HTTP status code given as a name in any case or as a number, and always writes it back
 * as the name. Nullable wrapper properties are filled from the elements that are present and stay
 * null for those that are absent.
 */
using System.IO;
using System.Net;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Xunit;

namespace Renvenor.Tests.SmartServiceClient
{
    public class EnumSerializerTests
    {
        [Theory]
        [InlineData("NotFound")]
        [InlineData("notfound")]
        [InlineData("404")]
        public void StatusIsReadFromNameOrNumberAndWrittenAsName(string status)
        {
            var serializer = new XmlSerializer(typeof(ServiceCommandResultInfoDto));
            var info = (ServiceCommandResultInfoDto)serializer.Deserialize(new StringReader(
                $"<ServiceCommandResultInfo><StatusCode>{status}</StatusCode><HasFault>True</HasFault></ServiceCommandResultInfo>"));

            // 404 is the numeric value of NotFound, so all three inputs have to land on the same
            // enum member.
            Assert.Equal(HttpStatusCode.NotFound, (HttpStatusCode)info.StatusCode);
            Assert.True(info.HasFault);
            var written = new StringWriter();
            serializer.Serialize(written, info);
            // Whatever form the status was read in, the serialized element carries the enum name.
            Assert.Contains("<StatusCode>NotFound</StatusCode>", written.ToString());
        }

        public class Flags
        {
            public EnumSerializer<ComponentType>? Kind { get; set; }

            public BooleanXmlSerializable? Enabled { get; set; }

            /// <summary>
            /// The XML read below never has a Missing element, so this property covers the absent
            /// case.
            /// </summary>
            public BooleanXmlSerializable? Missing { get; set; }
        }

        [Fact]
        public void NullableWrappersAreReadAndLeftNullWhenAbsent()
        {
            var flags = (Flags)new XmlSerializer(typeof(Flags)).Deserialize(new StringReader(
                "<Flags><Kind>53</Kind><Enabled>true</Enabled></Flags>"));

            // The Kind element holds a number, so the wrapper has to convert numbers as well as
            // names into ComponentType.
            Assert.Equal(ComponentType.Connection, (ComponentType)flags.Kind);
            Assert.True(flags.Enabled.Value);
            Assert.Null(flags.Missing);
        }
    }
}
