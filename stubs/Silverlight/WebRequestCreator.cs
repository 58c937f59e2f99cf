// Stands for the Silverlight-only System.Net.Browser.WebRequestCreator. On .NET the client HTTP
// stack is the default one, so ClientHttp creates the default request for the URI's scheme.
namespace System.Net.Browser
{
    public static class WebRequestCreator
    {
        private sealed class ClientHttpCreator : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(uri);
            }
        }

        public static IWebRequestCreate ClientHttp { get; } = new ClientHttpCreator();
    }
}
