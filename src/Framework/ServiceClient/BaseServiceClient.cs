using GALREVAN.Framework.ServiceClient.Configs;
using System.Net.Http;
using System.Threading;

namespace GALREVAN.Framework.ServiceClient
{
    /// <summary>
    /// Base of the service clients. Client is the HttpClient of the call in progress: NewClient gives
    /// each call its own, over one handler (one connection pool) per instance, so the headers a call
    /// sets go out with that call alone, even when calls run at the same time.
    /// </summary>
    public class BaseServiceClient
    {
        private readonly HttpMessageHandler _handler = new HttpClientHandler();

        private readonly AsyncLocal<HttpClient> _client = new AsyncLocal<HttpClient>();

        protected HttpClient Client => _client.Value;

        public BaseServiceClient(BaseServiceSettings settings)
        {
        }

        protected void NewClient()
        {
            _client.Value = new HttpClient(_handler, false);
        }
    }
}
