/*
 * Resolves the gateway client the way a host would, then drives it through a single application
 * id. The master records go first, then a sale order whose AccountingObjectCode and ItemCode
 * values name the customer and items just created, then a delete. The calls are awaited one after
 * another, and each reply goes straight to Print.
 */
using GALREVAN.AccountingGateway.Client;
using GALREVAN.AccountingGateway.Models;
using GALREVAN.Framework.Common.Responses;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.AccountingGateway.Example
{
    /// <summary>
    /// Registers the client from appsettings.json, sends master data and a sale order for a new
    /// application id, then deletes an item that was never created, printing every reply.
    /// </summary>
    internal static class Program
    {
        private static async Task Main()
        {
            // AddJsonFile without optional: true throws if appsettings.json is missing.
            // SetBasePath(AppContext.BaseDirectory) makes the build output folder, not the working
            // directory, the place it looks.
            var configuration = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json").Build();
            // The tests pass this same extension method a configuration holding ServiceBaseUrl and
            // PublicKey under the AccoutingGatewayServiceSettings section, so appsettings.json
            // supplies those two values here.
            var services = new ServiceCollection().RegisterAccountingGatewayServiceComponents(configuration).BuildServiceProvider();
            // The using disposes the scope when Main returns, so the client resolved from it is
            // used only inside Main.
            using var scope = services.CreateScope();
            var client = scope.ServiceProvider.GetRequiredService<IAccountingGatewayClient>();
            var applicationId = Guid.NewGuid();

            Print(await client.CreateItemCategory(applicationId, new ItemCategoryResquestModel { Code = "GOODS", Name = "Goods" }));
            Print(await client.CreateItem(applicationId, new ItemResquestModel { Code = "PEN", Name = "Pen" }));
            Print(await client.CreateItem(applicationId, new ItemResquestModel { Code = "INK", Name = "Ink" }));
            Print(await client.CreateAccountingObject(applicationId, new AccountingObjectResquestModel { Code = "CUST01", Name = "First customer" }));
            Print(await client.CreateSaleOrder(applicationId, new SaleOrderResquestModel
            {
                RefNo = "SO0001",
                RefDate = DateTime.Today,
                AccountingObjectCode = "CUST01",
                Details = new List<VoucherDetailModel>
                {
                    new VoucherDetailModel { ItemCode = "PEN", Quantity = 10, UnitPrice = 1.5m },
                    new VoucherDetailModel { ItemCode = "INK", Quantity = 2, UnitPrice = 4m },
                },
            }));
            // NEVER is not created above, so this shows how the reply for a missing record prints.
            // JsonConvert writes a null Data as null, so Print needs no null check.
            Print(await client.DeleteItem(applicationId, new DeleteItemResquestModel { Code = "NEVER" }));
        }

        private static void Print<T>(ResponseObject<T> reply)
        {
            // One line per reply, in the order the calls were awaited.
            Console.WriteLine($"{reply.Code} {reply.Message} {JsonConvert.SerializeObject(reply.Data)}");
        }
    }
}
