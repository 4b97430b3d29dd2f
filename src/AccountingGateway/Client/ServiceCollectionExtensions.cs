/*
 * Binds the AccoutingGatewayServiceSettings configuration section, registers it as a singleton and
 * registers the gateway client as scoped.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.FileManagementService.Client.Configs;
using GALREVAN.Framework.ServiceClient.Configs;

namespace GALREVAN.AccountingGateway.Client
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterAccountingGatewayServiceComponents(this IServiceCollection services, IConfiguration configuration)
        {
            // Get returns null when the section is missing, and the singleton registration then
            // throws.
            var settings = configuration.GetSection("AccoutingGatewayServiceSettings").Get<AccoutingGatewayServiceSettings>();

            services.AddSingleton(typeof(AccoutingGatewayServiceSettings), settings);
            services.AddScoped<IAccountingGatewayClient, AccountingGatewayClient>();
            return services;
        }
    }
}
