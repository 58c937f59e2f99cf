/*
 * Checks that TokenCacheHelper carries an MSAL application token cache from one application to
 * another. Each test clears the saved token before and after it runs. It builds confidential
 * client applications whose HTTP calls go to a local handler instead of the network, and acquires
 * client-credential tokens. A second application must find the first one's token in the saved
 * cache. A saved cache that cannot be read must lead to MsalUiRequiredException.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using renvenor;
using Xunit;

namespace Renvenor.Tests.TokenCache
{
    public class TokenCacheHelperTests : IDisposable
    {
        /// <summary>
        /// Answers every token request with a fresh access token, so no network is used.
        /// </summary>
        private sealed class TokenEndpoint : HttpMessageHandler, IMsalHttpClientFactory
        {
            /// <summary>
            /// Counts token requests. A second acquisition served from the cache leaves the count
            /// at 1.
            /// </summary>
            public int Calls;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Interlocked keeps the count exact if requests overlap. The count also makes
                // every token distinct, so token-1 can only come from the first request.
                var n = Interlocked.Increment(ref Calls);
                var body = "{\"token_type\":\"Bearer\",\"expires_in\":3600,\"access_token\":\"token-" + n + "\"}";
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body, Encoding.UTF8, "application/json") });
            }

            public HttpClient GetHttpClient()
            {
                // False keeps the shared handler usable when a client built from it is disposed,
                // since this same handler is handed out every time.
                return new HttpClient(this, false);
            }
        }

        private readonly TokenEndpoint endpoint = new TokenEndpoint();

        public TokenCacheHelperTests()
        {
            TokenCacheHelper.ClearTokenInRegistry();
        }

        public void Dispose()
        {
            TokenCacheHelper.ClearTokenInRegistry();
        }

        private IConfidentialClientApplication NewApplication()
        {
            var app = ConfidentialClientApplicationBuilder.Create("11111111-1111-1111-1111-111111111111")
                .WithClientSecret("secret")
                .WithAuthority("https://login.microsoftonline.com/22222222-2222-2222-2222-222222222222")
                .WithInstanceDiscovery(false)
                .WithHttpClientFactory(endpoint)
                .Build();
            // Serialization is hooked up before any token is acquired, so the cache is both loaded
            // and saved through TokenCacheHelper.
            TokenCacheHelper.EnableSerialization(app.AppTokenCache);
            return app;
        }

        private static AuthenticationResult AcquireToken(IConfidentialClientApplication app)
        {
            // Client-credential scopes end in .default. The call blocks until the async
            // acquisition finishes.
            return app.AcquireTokenForClient(new[] { "api://entrapass/.default" }).ExecuteAsync().GetAwaiter().GetResult();
        }

        [Fact]
        public void TokenSavedAfterAccessIsReadBackByAnotherApplicationBeforeAccess()
        {
            var first = AcquireToken(NewApplication());

            var second = AcquireToken(NewApplication());

            Assert.Equal("token-1", first.AccessToken);
            Assert.Equal("token-1", second.AccessToken);
            Assert.Equal(TokenSource.Cache, second.AuthenticationResultMetadata.TokenSource);
            Assert.Equal(1, endpoint.Calls);
        }

        [Fact]
        public void UnreadableSavedCacheAsksForSignIn()
        {
            // Plain bytes are saved in place of the helper's own stored form, so loading the cache
            // cannot read them back.
            TokenCacheHelper.StoreTokenInRegistry(Encoding.UTF8.GetBytes("not encrypted"));

            Assert.Throws<MsalUiRequiredException>(() => AcquireToken(NewApplication()));
        }
    }
}
