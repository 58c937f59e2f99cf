/*
 * Writes a seed XML into a new temporary folder, starts a server from it and exposes that server
 * as Server. Dispose stops the server and deletes the folder. Derived fixtures pass their own seed
 * through the protected constructor, and the public one uses this suite's seed. StartClient, which
 * tests call before logging in, points the desktop client at a running server and initializes the
 * client's modules.
 */
extern alias Desktop;
extern alias StandIn;

using System;
using System.IO;
using Indeed.DataStorage;
using Renvenor.Entrapass.Configuration;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// Runs the SmartService stand-in on a free loopback port with this suite's seed: the
    /// operators, what the server tells of itself before login, a card found by the global search, its door access and an enrollment list.
    /// </summary>
    public class SmartServiceFixture : IDisposable
    {
        /// <summary>
        /// Four operators with differing menu flags, a single pre-login record, one card for the
        /// global search, its door access and an empty enrollment list.
        /// </summary>
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode><OperationEventMenu>Enable</OperationEventMenu><OperationUserMenu>Disable</OperationUserMenu></Operator>
    <Operator><ID>2</ID><OperatorID>2</OperatorID><UserName>guard</UserName><Password>guard</Password><OperatorName>Guard</OperatorName><LanguageCode>en</LanguageCode><OperationMenu>Enable</OperationMenu><OperationEventMenu>Enable</OperationEventMenu><OperationDoorMenu>Enable</OperationDoorMenu><OperationUserMenu>Disable</OperationUserMenu><ConfigurationMenu>Disable</ConfigurationMenu></Operator>
    <Operator><ID>3</ID><OperatorID>3</OperatorID><UserName>clerk</UserName><Password>clerk</Password><OperatorName>Clerk</OperatorName><LanguageCode>en</LanguageCode><Email>clerk@example.com</Email></Operator>
    <Operator><ID>4</ID><OperatorID>4</OperatorID><UserName>night</UserName><Password>night</Password><OperatorName>Night shift</OperatorName><LanguageCode>en</LanguageCode></Operator>
  </Operators>
  <Resource Path=""GetIsManagedAccess"" Single=""true"">
    <IsManagedAccess><SmartServiceVersion>3.0.0.0</SmartServiceVersion><ConnectionName>Stand-in</ConnectionName></IsManagedAccess>
  </Resource>
  <Resource Path=""GlobalFindCard"" List=""GlobalFindCards"">
    <GlobalFindCard><ID>1</ID><PKData>1</PKData><CardNumber>00001:00001</CardNumber><UserName>Jane Doe</UserName></GlobalFindCard>
  </Resource>
  <Resource Path=""CardDoorAccess"">
    <ArrayOfSmartLinkDataRow><ID>1</ID><SmartLinkDataRow><item><key><string>DESCRIPTION</string></key><value><SmartLinkDataValue><Value>Front door</Value></SmartLinkDataValue></value></item></SmartLinkDataRow></ArrayOfSmartLinkDataRow>
  </Resource>
  <Resource Path=""Enrollments"" List=""EnrollmentList"" />
</Seed>";

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each fixture instance gets its
        /// own folder and seed file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "desktop-client-" + Guid.NewGuid().ToString("N"));

        public SmartServiceFixture()
            : this(Seed)
        {
        }

        /// <summary>
        /// The stand-in with another suite's seed.
        /// </summary>
        protected SmartServiceFixture(string seed)
        {
            // The folder must exist before the seed file is written into it, and the server is
            // then built from that file's path.
            Directory.CreateDirectory(folder);
            var seedFile = Path.Combine(folder, "seed.xml");
            File.WriteAllText(seedFile, seed);
            Server = new Server(seedFile);
            Server.Start();
        }

        public Server Server { get; private set; }

        /// <summary>
        /// The desktop client's start against a stand-in: its address (also the mock endpoint's), memory
        /// storages and the modules the app initializes.
        /// </summary>
        public static void StartClient(Server server)
        {
            // The endpoint and the mock endpoint both get the same server address.
            ServerConfig.Set(ServerConfigKeys.EndPointServiceAddress, server.SmartServiceAddress);
            ServerConfig.Set(ServerConfigKeys.MockEndPointServiceAddress, server.SmartServiceAddress);
            // Each storage factory returns a new MemoryStorage, which keeps the client's permanent
            // and temporary storage in process memory.
            DataStorageRepository.Instance.Register(DataStorageType.Permanent, () => new MemoryStorage());
            DataStorageRepository.Instance.Register(DataStorageType.Temporary, () => new MemoryStorage());
            // Initializes the Framework, Business, Client and ViewModels modules, in that order.
            Entrapass.Framework.Module.Initialize();
            Desktop::Renvenor.Entrapass.Business.Module.Initialize();
            Entrapass.Client.Module.Initialize();
            Entrapass.ViewModels.Module.Initialize();
        }

        public void Dispose()
        {
            // Stops the server before deleting the folder that holds its seed file. Passing true
            // to Directory.Delete removes the file along with the folder.
            Server.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
