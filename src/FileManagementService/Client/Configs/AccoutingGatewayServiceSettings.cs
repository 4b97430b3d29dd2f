/*
 * Settings type for the gateway client, adding nothing to BaseServiceSettings.
 */
using GALREVAN.Framework.ServiceClient.Configs;

namespace GALREVAN.FileManagementService.Client.Configs
{
    public class AccoutingGatewayServiceSettings : BaseServiceSettings
    {
        public AccoutingGatewayServiceSettings() : base()
        {
        }
    }
}
