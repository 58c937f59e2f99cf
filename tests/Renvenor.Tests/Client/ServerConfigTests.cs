/*
 * Checks that ServerConfig.Set overwrites an earlier value for the key, that Get returns it raw or
 * converted to int, and that an unknown key gives null or the supplied default.
 */
using Renvenor.Entrapass.Configuration;
using Xunit;

namespace Renvenor.Tests.Client
{
    public class ServerConfigTests
    {
        [Fact]
        public void ValueSetIsReadBackRawAndConverted()
        {
            ServerConfig.Set(ServerConfigKeys.EventsMaxItems, "10");
            ServerConfig.Set(ServerConfigKeys.EventsMaxItems, "25");

            Assert.Equal("25", ServerConfig.Get(ServerConfigKeys.EventsMaxItems));
            Assert.Equal(25, ServerConfig.Get(ServerConfigKeys.EventsMaxItems, 0));
            Assert.Equal(7, ServerConfig.Get("missing-key", 7));
            Assert.Null(ServerConfig.Get("missing-key"));
        }
    }
}
