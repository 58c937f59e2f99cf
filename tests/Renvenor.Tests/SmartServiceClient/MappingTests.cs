/*
 * Checks the client's mapping code from four sides. It checks that each listed AutoMapper profile
 * of the shared mapper is valid, and that a controller state model keeps the values set on it. It
 * deserializes a door DTO from XML, maps it to a model and back. It also deserializes SmartLink
 * data rows and maps them to connection field models through the shared mapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Mapping;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Xunit;
using DoorDto = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors.DoorDto;

namespace Renvenor.Tests.SmartServiceClient
{
    public class MappingTests
    {
        /// <summary>
        /// Runs once per profile type. Each run validates only the maps of the profile whose name
        /// matches the type's full name, which is AutoMapper's default profile name.
        /// </summary>
        [Theory]
        [InlineData(typeof(GeneralMapProfile))]
        [InlineData(typeof(AccessLevelMapProfile))]
        [InlineData(typeof(ActionSchedulerMapProfile))]
        [InlineData(typeof(CardSpecialOptionMapProfile))]
        [InlineData(typeof(CommissioningMapProfile))]
        [InlineData(typeof(ComponentMapProfile))]
        [InlineData(typeof(ConnectionMapProfile))]
        [InlineData(typeof(DeviceAssociationMapProfile))]
        [InlineData(typeof(ElevatorFloorMapProfile))]
        [InlineData(typeof(ElevatorMapProfile))]
        [InlineData(typeof(EmailNotificationMapProfile))]
        [InlineData(typeof(EventMapProfile))]
        [InlineData(typeof(GatewayMapProfile))]
        [InlineData(typeof(GetArchivalDataMapProfile))]
        [InlineData(typeof(GroupMapProfile))]
        [InlineData(typeof(GuardTourMapProfile))]
        [InlineData(typeof(HidMapProfile))]
        [InlineData(typeof(InputMapProfile))]
        [InlineData(typeof(LdapMapProfile))]
        [InlineData(typeof(ObjectLinkMapProfile))]
        [InlineData(typeof(PanelMapProfile))]
        [InlineData(typeof(RelayMapProfile))]
        [InlineData(typeof(ReportMapProfile))]
        [InlineData(typeof(SaltoSpecialDataMapProfile))]
        [InlineData(typeof(ScheduleMapProfile))]
        [InlineData(typeof(SystemMapProfile))]
        [InlineData(typeof(TaskMapProfile))]
        [InlineData(typeof(TenantMapProfile))]
        public void ProfileOfTheSharedMapperIsValid(Type profile)
        {
            // Throws and fails the case when any member of that profile's maps is left unmapped or
            // can't be mapped.
            Map.Configuration.AssertConfigurationIsValid(profile.FullName);
        }

        [Fact]
        public void ControllerStateMadeWithoutOneToWrapHoldsWhatIsSetOnIt()
        {
            // No mapping is involved here: the object initializer sets the values and the asserts
            // read them straight back.
            var state = new ControllerStateModel { StatusId = 7, Id = 3, Exist = true };

            Assert.Equal(7, state.StatusId);
            Assert.Equal(3, state.Id);
            Assert.True(state.Exist);
        }

        [Fact]
        public void DoorReadFromXmlMapsToADoorModelWithItsStateAndSchedulesAndBack()
        {
            // Element names follow the DTO's XML attributes, and each value is text. State "2" is
            // expected to become StateType.FUNCTIONAL, and Define "True" becomes Defined.
            const string xml = "<Door><ID>12</ID><ParentId>3</ParentId><State>2</State><Define>True</Define>"
                + "<FKDoorContactSchedule>4</FKDoorContactSchedule><FKREXSchedule>6</FKREXSchedule><DoorLockMode>1</DoorLockMode>"
                + "<FKDataDoorContact>21</FKDataDoorContact><FKREXContact>22</FKREXContact><FKSecondaryREXContact>0</FKSecondaryREXContact>"
                + "<Graphic>0</Graphic><VideoView>5</VideoView></Door>";
            // The XmlSerializer fills the DTO's string fields from the elements above, so mapping
            // to the model is what turns them into numbers and enums.
            var dto = (DoorDto)new XmlSerializer(typeof(DoorDto)).Deserialize(new StringReader(xml));

            var door = DoorModelsMap.ToModel(dto);

            Assert.Equal(12, door.Id);
            Assert.Equal(StateType.FUNCTIONAL, door.State);
            Assert.True(door.Defined);
            Assert.Equal(4, door.FkDoorContactSchedule);
            Assert.Equal(6, door.FkRexSchedule);
            Assert.Equal(21, door.FkDataDoorContact);
            Assert.Equal(5, door.VideoView);
            // The reverse map turns the model's numbers and enum back into strings: FUNCTIONAL
            // becomes "2" again, and schedule 4 and contact 21 come back as "4" and "21".
            var back = DoorModelsMap.ToDto(door);
            Assert.Equal("2", back.State);
            Assert.Equal("4", back.FkDoorContactSchedule);
            Assert.Equal("21", back.FkDataDoorContact);
        }

        [Fact]
        public void DataRowsMapThroughTheSharedMapperToConnectionFields()
        {
            // One SmartLinkDataRow holding six key/value entries, each built by Item.
            var xml = "<ArrayOfSmartLinkDataRow><SmartLinkDataRow>"
                + Item("PKDATA", "7") + Item("OBJECT", "53") + Item("DESCRIPTION", "Lobby") + Item("GSI", "2")
                + Item("CommissioningStateAsParent", "8") + Item("SiteConnection", "1")
                + "</SmartLinkDataRow></ArrayOfSmartLinkDataRow>";
            var rows = (ArrayOfSmartLinkDataRowDto)new XmlSerializer(typeof(ArrayOfSmartLinkDataRowDto)).Deserialize(new StringReader(xml));

            // Single also asserts that the one row yields exactly one connection model.
            var connection = Map.Mapper.Map<IEnumerable<ConnectionFieldModel>>(rows).Single();

            // By the expected values, PKDATA 7 becomes the Id, GSI 2 the GatewayId, state 8
            // CommissioningStates.Passed and SiteConnection 1 ConnectionType.TcpIp. SiteId stays
            // 0.
            Assert.Equal(7, connection.Id);
            Assert.Equal(ComponentType.Connection, connection.Component);
            Assert.Equal("Lobby", connection.Description);
            Assert.Equal(2, connection.GatewayId);
            Assert.Equal(0, connection.SiteId);
            Assert.Equal(CommissioningStates.Passed, connection.CommissioningStateAsParent);
            Assert.Equal(ConnectionType.TcpIp, connection.ConnectionType);
        }

        /// <summary>
        /// Builds one serialized dictionary entry. The key is wrapped in a string element and the
        /// value in a SmartLinkDataValue's Value element.
        /// </summary>
        private static string Item(string key, string value) =>
            $"<item><key><string>{key}</string></key><value><SmartLinkDataValue><Value>{value}</Value></SmartLinkDataValue></value></item>";
    }
}
