using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Renvenor.Tests.Ldap
{
    /// <summary>
    /// The LDAP service's jobs, from its start (OnStart) against slapd and the SmartService stand-in.
    /// </summary>
    public class LdapServiceTests
    {
        private const string AliceJpeg = "/9j/4AAQSkZJRgAB/9k=";

        /// <summary>The directory's operators (the seed's login operators are records of OperatorInfos too).</summary>
        private static XElement[] Operators(LdapServiceHost host)
        {
            // Keeps only records that carry an LDAPUniqueId, so operators seeded without a
            // directory link are not counted. A null answer from Call yields an empty array
            // instead of throwing.
            return host.Call("GET", "OperatorInfos")?.Elements("OperatorInfo").Where(o => o.Element("LDAPUniqueId") != null).ToArray() ?? new XElement[0];
        }

        private static XElement Operator(LdapServiceHost host, string name)
        {
            // Returns null when no directory operator has that exact name, which the waits use to
            // detect both renames and removals.
            return Operators(host).FirstOrDefault(o => (string)o.Element("OperatorName") == name);
        }

        private static void RenameBob(LdapServiceHost host)
        {
            // whenChanged has whole seconds: a second later it is past the last synchronisation.
            System.Threading.Thread.Sleep(1100);
            // One LDIF change record: the lone dash ends the displayName replacement before
            // whenChanged is replaced, so the entry counts as modified after the last
            // synchronisation.
            host.Modify("dn: cn=Bob Stone,dc=renvenor,dc=test\nchangetype: modify\nreplace: displayName\ndisplayName: Robert Stone\n-\n" +
                "replace: whenChanged\nwhenChanged: " + LdapServiceHost.Now + "\n");
        }

        [Fact]
        public void SynchronisesTheDirectoryUsersIntoOperators()
        {
            using (var host = new LdapServiceHost(true, 3))
            {
                // Two operators are expected, Alice enabled and Bob disabled, which the next
                // asserts check field by field.
                LdapServiceHost.WaitFor(() => Operators(host).Length == 2, "the first synchronisation");
                var alice = Operator(host, "Alice Martin");
                var bob = Operator(host, "Bob Stone");
                Assert.Equal("amartin", (string)alice.Element("OperatorLoginName"));
                Assert.Equal("amartin@renvenor.test", (string)alice.Element("Email"));
                Assert.Equal("Guards", (string)alice.Element("LDAPTemplate"));
                Assert.Equal("False", (string)alice.Element("OperatorDisabled"));
                Assert.Equal("bstone", (string)bob.Element("OperatorLoginName"));
                Assert.Equal("True", (string)bob.Element("OperatorDisabled"));
                // LDAPUniqueId is compared with the Guid built from the raw base64 bytes of the
                // directory's identifier, so byte order follows the Guid(byte[]) constructor.
                Assert.Equal(new Guid(Convert.FromBase64String("mh/DUgfkS4Gm0D4R8li3LA==")).ToString(), (string)alice.Element("LDAPUniqueId"));

                var picture = host.Call("GET", "OperatorPictures/" + (string)alice.Element("ID"));
                Assert.Equal(AliceJpeg, (string)picture.Element("ImageBuffer"));
                Assert.Equal("jpg", (string)picture.Element("PictureType"));
                // Waiting for LastSync.cfg to record ActiveDirectoryId 1 makes sure the first pass
                // is stored before the directory is edited, so the edits fall after it.
                LdapServiceHost.WaitFor(() => File.Exists(host.LastSyncFile) && File.ReadAllText(host.LastSyncFile).Contains("\"ActiveDirectoryId\":1"), "LastSync.cfg");

                // Bob is renamed; Alice is deleted: AD keeps her as a tombstone, out of her group.
                RenameBob(host);
                // Two change records separated by a blank line: Alice is flagged deleted and loses
                // pwdLastSet and accountExpires, then she is removed from the Guards member list.
                host.Modify("dn: cn=Alice Martin,dc=renvenor,dc=test\nchangetype: modify\nreplace: isDeleted\nisDeleted: TRUE\n-\n" +
                    "delete: pwdLastSet\n-\ndelete: accountExpires\n-\nreplace: whenChanged\nwhenChanged: " + LdapServiceHost.Now + "\n\n" +
                    "dn: cn=Guards,dc=renvenor,dc=test\nchangetype: modify\ndelete: member\nmember: cn=Alice Martin,dc=renvenor,dc=test\n");
                LdapServiceHost.WaitFor(() => Operator(host, "Robert Stone") != null && Operator(host, "Alice Martin") == null, "the changes to reach the server");
                // Only the renamed Bob is left.
                Assert.Single(Operators(host));
            }
        }

        [Fact]
        public void SynchronisesGroupsThatContainEachOther()
        {
            using (var host = new LdapServiceHost(true, 3))
            {
                LdapServiceHost.WaitFor(() => Operators(host).Length == 2, "the first synchronisation");
                // Guards, a member of EntraPass, gets EntraPass as a member in turn.
                host.Modify("dn: cn=Guards,dc=renvenor,dc=test\nchangetype: modify\nadd: member\nmember: cn=EntraPass,dc=renvenor,dc=test\n");
                RenameBob(host);
                // Passing this wait shows a pass still completes once Guards and EntraPass are
                // members of each other, and the count of two shows the cycle neither duplicated
                // nor dropped anyone.
                LdapServiceHost.WaitFor(() => Operator(host, "Robert Stone") != null, "a synchronisation through the nested groups");
                Assert.Equal(2, Operators(host).Length);
            }
        }

        [Fact]
        public void FollowsAConfigurationChangedOnTheServer()
        {
            // Built with false, and the seven-second sleep below expects no operators until the
            // configuration is enabled through the server.
            using (var host = new LdapServiceHost(false, 3600))
            {
                LdapServiceHost.WaitFor(() => host.Server.HasSession("ldap"), "the service to log in");
                System.Threading.Thread.Sleep(7000);
                Assert.Empty(Operators(host));

                // The PUT enables the directory service in the stored configuration and the POST
                // raises ActiveDirectoryChanged on the event channel; the wait expects a
                // synchronisation after both.
                host.Call("PUT", "LDAPConfigurations/1", "<LDAPConfiguration><EnableDirectoryService>true</EnableDirectoryService></LDAPConfiguration>");
                host.Call("POST", "EventsAndStayAlive/0", "<Event><NOTIFICATION>ActiveDirectoryChanged</NOTIFICATION></Event>");
                LdapServiceHost.WaitFor(() => Operators(host).Length == 2, "a synchronisation with the enabled configuration");
                // Deletes the posted events at the end of the test.
                host.Call("DELETE", "EventsAndStayAlive");
            }
        }

        [Fact]
        public void SynchronisesWhenTheServerAsksForIt()
        {
            // With 3600 the test expects no synchronisation of its own within the three-second
            // sleep, so only the requested one can apply the rename.
            using (var host = new LdapServiceHost(true, 3600))
            {
                LdapServiceHost.WaitFor(() => Operators(host).Length == 2, "the first synchronisation");
                RenameBob(host);
                System.Threading.Thread.Sleep(3000);
                Assert.Null(Operator(host, "Robert Stone"));

                // The queued SingleUpdate command with ActionValue 1 is announced by the
                // CommandAsynchronous event posted next, and the wait expects the rename only
                // after both.
                host.Call("POST", "AsyncCommandInfos/0", "<AsyncCommandInfo><ActionField>SingleUpdate</ActionField><ActionValue>1</ActionValue></AsyncCommandInfo>");
                host.Call("POST", "EventsAndStayAlive/0", "<Event><NOTIFICATION>CommandAsynchronous</NOTIFICATION></Event>");
                LdapServiceHost.WaitFor(() => Operator(host, "Robert Stone") != null, "the synchronisation the server asked for");
                host.Call("DELETE", "EventsAndStayAlive");
            }
        }

        [Fact]
        public void StoppingTheServiceLogsOut()
        {
            using (var host = new LdapServiceHost(true, 3600))
            {
                LdapServiceHost.WaitFor(() => Operators(host).Length == 2, "the first synchronisation");
                Assert.True(host.Server.HasSession("ldap"));
                // Stopping the service must end its ldap session on the server, which the wait
                // observes.
                host.StopService();
                LdapServiceHost.WaitFor(() => !host.Server.HasSession("ldap"), "the service to log out");
            }
        }
    }
}
