namespace GALREVAN.Framework.ServiceClient.Configs
{
    /// <summary>
    /// Where a service client sends its calls and the key it sends with them.
    /// </summary>
    public class BaseServiceSettings
    {
        public string ServiceBaseUrl { get; set; }

        public string PublicKey { get; set; }
    }
}
