using GALREVAN.AccountingGateway.Client;
using GALREVAN.AccountingGateway.Models;
using GALREVAN.AccountingGateway.Stub;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace GALREVAN.AccountingGateway.Client.Tests
{
    /// <summary>
    /// Each test starts the gateway stand-in on a free loopback port and calls it through a client
    /// resolved the way a caller resolves it.
    /// </summary>
    public class AccountingGatewayClientTests : IDisposable
    {
        private const string PublicKey = "test-key";
        private readonly string _baseUrl;
        private readonly AccountingGatewayStub _gateway;
        private readonly Guid _applicationId = Guid.NewGuid();

        public AccountingGatewayClientTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _gateway = new AccountingGatewayStub(_baseUrl, PublicKey);
            _gateway.Start();
        }

        public void Dispose()
        {
            _gateway.Stop();
        }

        private IAccountingGatewayClient Client(string publicKey = PublicKey)
        {
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AccoutingGatewayServiceSettings:ServiceBaseUrl"] = _baseUrl,
                ["AccoutingGatewayServiceSettings:PublicKey"] = publicKey,
            }).Build();
            var services = new ServiceCollection().RegisterAccountingGatewayServiceComponents(configuration).BuildServiceProvider();
            return services.CreateScope().ServiceProvider.GetRequiredService<IAccountingGatewayClient>();
        }

        /// <summary>
        /// A new list on each call: PEN 10 at 1.5 and INK 2 at 4.
        /// </summary>
        private static List<VoucherDetailModel> Lines()
        {
            return new List<VoucherDetailModel>
            {
                new VoucherDetailModel { ItemCode = "PEN", Quantity = 10, UnitPrice = 1.5m },
                new VoucherDetailModel { ItemCode = "INK", Quantity = 2, UnitPrice = 4m },
            };
        }

        [Fact]
        public async Task RegisteredClientReachesGatewayWithConfiguredKey()
        {
            var reply = await Client().CreateItemCategory(_applicationId, new ItemCategoryResquestModel { Code = "GOODS", Name = "Goods" });

            Assert.Equal(200, reply.Code);
            Assert.Equal("Goods", reply.Data.Name);
        }

        [Fact]
        public async Task CreateSaleOrderSendsBothLines()
        {
            var reply = await Client().CreateSaleOrder(_applicationId, new SaleOrderResquestModel { RefNo = "SO1", RefDate = new DateTime(2026, 12, 1), AccountingObjectCode = "CUST", Details = Lines() });

            Assert.Equal(200, reply.Code);
            Assert.Equal(new DateTime(2026, 12, 1), reply.Data.RefDate);
            // Assert.Equal on two sequences compares them element by element in order, so this
            // also checks that the lines keep the order PEN then INK.
            Assert.Equal(new[] { ("PEN", 10m, 1.5m), ("INK", 2m, 4m) }, reply.Data.Details.Select(d => (d.ItemCode, d.Quantity, d.UnitPrice)));
        }

        [Fact]
        public async Task CreateSaleInvoice()
        {
            var reply = await Client().CreateSaleInvoice(_applicationId, new SaleInvoiceResquestModel { RefNo = "SI1", AccountingObjectCode = "CUST", Details = Lines() });

            Assert.Equal(200, reply.Code);
            Assert.Equal("SI1", reply.Data.RefNo);
        }

        [Fact]
        public async Task CreatePuOrder()
        {
            var reply = await Client().CreatePuOrder(_applicationId, new PUOrderResquestModel { RefNo = "PO1", AccountingObjectCode = "VEND", Details = Lines() });

            Assert.Equal(200, reply.Code);
            Assert.Equal("VEND", reply.Data.AccountingObjectCode);
        }

        [Fact]
        public async Task CreatePurchaseInvoice()
        {
            var reply = await Client().CreatePurchaseInvoice(_applicationId, new PurchaseInvoiceResquestModel { RefNo = "PI1", AccountingObjectCode = "VEND", Details = Lines() });

            Assert.Equal(200, reply.Code);
            Assert.Equal(2, reply.Data.Details.Count);
        }

        [Fact]
        public async Task CreateStockTransfer()
        {
            var reply = await Client().CreateStockTransfer(_applicationId, new StockTransferResquestModel { RefNo = "ST1", FromStockCode = "MAIN", ToStockCode = "SHOP", Details = Lines() });

            Assert.Equal(200, reply.Code);
            Assert.Equal("SHOP", reply.Data.ToStockCode);
        }

        [Fact]
        public async Task AccountingObjectsAreCreatedByBothCallsAndDeleted()
        {
            var client = Client();

            Assert.Equal(200, (await client.CreateAccountingObject(_applicationId, new AccountingObjectResquestModel { Code = "CUST", Name = "Customer" })).Code);
            Assert.Equal(200, (await client.CreateStockTransfer(_applicationId, new AccountingObjectResquestModel { Code = "VEND", Name = "Vendor" })).Code);
            Assert.Equal(200, (await client.DeleteAccountingObject(_applicationId, new DeleteAccountingObjectResquestModel { Code = "VEND" })).Code);
            Assert.Equal(200, (await client.DeleteAccountingObject(_applicationId, new DeleteAccountingObjectResquestModel { Code = "CUST" })).Code);
        }

        [Fact]
        public async Task ItemIsCreatedAndDeleted()
        {
            var client = Client();

            Assert.Equal(200, (await client.CreateItem(_applicationId, new ItemResquestModel { Code = "PEN", Name = "Pen" })).Code);
            Assert.Equal(200, (await client.DeleteItem(_applicationId, new DeleteItemResquestModel { Code = "PEN" })).Code);
        }

        [Fact]
        public async Task AccountingObjectCategoryIsCreatedUpdatedAndDeleted()
        {
            var client = Client();

            Assert.Equal(200, (await client.CreateAccountingObjectCategory(_applicationId, new AccountingObjectCategoryResquestModel { Code = "RETAIL", Name = "Retail" })).Code);
            Assert.Equal("Shops", (await client.UpdateAccountingObjectCategory(_applicationId, new AccountingObjectCategoryUpdateResquestModel { Code = "RETAIL", Name = "Shops" })).Data.Name);
            Assert.Equal(200, (await client.DeleteAccountingObjectCategory(_applicationId, new DeleteAccountingObjectCategoryResquestModel { Code = "RETAIL" })).Code);
        }

        [Fact]
        public async Task ItemCategoryIsCreatedUpdatedAndDeleted()
        {
            var client = Client();

            Assert.Equal(200, (await client.CreateItemCategory(_applicationId, new ItemCategoryResquestModel { Code = "GOODS", Name = "Goods" })).Code);
            // As with the accounting object category, Wares comes back only if the update replaced
            // the record created just before.
            Assert.Equal("Wares", (await client.UpdateItemCategory(_applicationId, new ItemCategoryUpdateResquestModel { Code = "GOODS", Name = "Wares" })).Data.Name);
            Assert.Equal(200, (await client.DeleteItemCategory(_applicationId, new DeleteItemCategoryResquestModel { Code = "GOODS" })).Code);
        }

        [Fact]
        public async Task AutoBusinessIsCreatedUpdatedAndDeleted()
        {
            var client = Client();

            Assert.Equal(200, (await client.CreateAutoBusiness(_applicationId, new AutoBusinessRequestModel { Code = "AB1", Name = "Sales" })).Code);
            // Same pattern for auto business: the update succeeds only because AB1 was created
            // first, and delete then needs AB1 still stored.
            Assert.Equal("Returns", (await client.UpdateAutoBusiness(_applicationId, new AutoBusinessUpdateRequestModel { Code = "AB1", Name = "Returns" })).Data.Name);
            Assert.Equal(200, (await client.DeleteAutoBusiness(_applicationId, new DeleteAutoBusinessRequestModel { Code = "AB1" })).Code);
        }

        [Fact]
        public async Task ErrorRepliesAreReturnedNotThrown()
        {
            var wrongKey = await Client("wrong-key").CreateItem(_applicationId, new ItemResquestModel { Code = "PEN", Name = "Pen" });
            var missing = await Client().DeleteItem(_applicationId, new DeleteItemResquestModel { Code = "NEVER" });

            Assert.Equal(401, wrongKey.Code);
            Assert.Null(wrongKey.Data);
            Assert.Equal(404, missing.Code);
            Assert.Contains("NEVER", missing.Message);
        }

        [Fact]
        public async Task EachCallGoesOutWithOnlyItsOwnApplicationId()
        {
            var client = Client();
            var otherApplicationId = Guid.NewGuid();

            Assert.Equal(200, (await client.CreateItem(_applicationId, new ItemResquestModel { Code = "PEN", Name = "Pen" })).Code);
            Assert.Equal(404, (await client.DeleteItem(otherApplicationId, new DeleteItemResquestModel { Code = "PEN" })).Code);
            Assert.Equal(200, (await client.DeleteItem(_applicationId, new DeleteItemResquestModel { Code = "PEN" })).Code);

            // One PEN line repeated 1000 times makes each body large, so each send takes longer
            // and the concurrent calls overlap more.
            var lines = Enumerable.Repeat(Lines()[0], 1000).ToList();
            // This runs 100 calls on the thread pool through one client: even i under
            // _applicationId and odd i under the other id, with RefNo SO0 to SO49 in each. For
            // example, i = 6 sends SO3 under the first id and i = 7 sends SO3 under the second. If
            // a call went out with another call's id, a RefNo would arrive twice under one id and
            // get 409. If both ids went out in one header, the GUID parse would fail with 400.
            var sent = await Task.WhenAll(Enumerable.Range(0, 100).Select(i => Task.Run(() => client.CreateSaleOrder(i % 2 == 0 ? _applicationId : otherApplicationId, new SaleOrderResquestModel { RefNo = "SO" + i / 2, Details = lines }))));
            // Every reply must be 200, which holds only when each request carried exactly its own
            // application id.
            Assert.All(sent, reply => Assert.Equal(200, reply.Code));
        }
    }
}
