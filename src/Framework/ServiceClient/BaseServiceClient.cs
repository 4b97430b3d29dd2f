using GALREVAN.Framework.ServiceClient.Configs;
using System.Net.Http;

namespace GALREVAN.Framework.ServiceClient
{
    /// <summary>
    /// Base of the service clients: each instance owns its own Client, so headers set on it stay
    /// with this instance.
    /// </summary>
    public class BaseServiceClient
    {
        protected HttpClient Client { get; } = new HttpClient();

        public BaseServiceClient(BaseServiceSettings settings)
        {
        }
    }
}
