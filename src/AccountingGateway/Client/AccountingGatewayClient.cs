/*
 * Sends accounting records to a remote gateway service over HTTP, with one public method per
 * endpoint. Every method follows the same order: build the endpoint URI from the configured base
 * URL, call BuildHttpClient so Client carries the application id and bearer headers, serialize the
 * model to JSON, send it, then parse the response body into a ResponseObject typed with the same
 * model. Creates and deletes go out as POST and updates as PUT. The only state between calls is
 * the settings object and the base class's Client, which BuildHttpClient resets before each send.
 */
using Newtonsoft.Json;
using GALREVAN.AccountingGateway.Models;
using GALREVAN.FileManagementService.Client.Configs;
using GALREVAN.Framework.Common.Responses;
using GALREVAN.Framework.ServiceClient;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace GALREVAN.AccountingGateway.Client
{
    public class AccountingGatewayClient: BaseServiceClient, IAccountingGatewayClient
    {
        /// <summary>
        /// Supplies ServiceBaseUrl for every endpoint URI and PublicKey for the Authorization
        /// header. It is the same instance that is passed to the base constructor.
        /// </summary>
        private readonly AccoutingGatewayServiceSettings _settings;

        public AccountingGatewayClient(AccoutingGatewayServiceSettings accountingGatewayServiceSettings) : base(accountingGatewayServiceSettings)
        {
            _settings = accountingGatewayServiceSettings;
        }

        #region Sale Order
        /// <summary>
        /// Posts a sale order and returns the gateway's reply typed with the request model.
        /// applicationId travels only as a header, never in the path or body.
        /// </summary>
        public async Task<ResponseObject<SaleOrderResquestModel>> CreateSaleOrder(Guid applicationId, SaleOrderResquestModel model)
        {
            // The path is appended by plain string concatenation. A base URL ending in a slash
            // therefore gives a doubled slash, and the joined string must form an absolute URI or
            // the Uri constructor throws UriFormatException.
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-saleorder");

            // The headers must be set before the request is sent, because they live on this call's
            // Client rather than on the request.
            BuildHttpClient(applicationId, _settings);

            // With these arguments the request carries Content-Type application/json;
            // charset=utf-8. A null model serializes to the literal JSON null rather than failing
            // here.
            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            // PostAsync throws only on transport failure; a non-success status code comes back as
            // a normal response and is not checked before parsing.
            HttpResponseMessage response = await Client.PostAsync(uri, content);
            // The body is parsed whatever the HTTP status, so an error reply is read into the same
            // ResponseObject type. A body that is not JSON, such as an HTML error page, makes
            // DeserializeObject throw JsonReaderException.
            return JsonConvert.DeserializeObject<ResponseObject<SaleOrderResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Sale Invoice
        /// <summary>
        /// Same sequence as CreateSaleOrder against the create-saleinvoice path, with the reply
        /// typed as the sale invoice model.
        /// </summary>
        public async Task<ResponseObject<SaleInvoiceResquestModel>> CreateSaleInvoice(Guid applicationId, SaleInvoiceResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-saleinvoice");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<SaleInvoiceResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region PU Order
        /// <summary>
        /// Same sequence against create-puorder. The reply type follows the request model, so a
        /// change to PUOrderResquestModel changes what is parsed back.
        /// </summary>
        public async Task<ResponseObject<PUOrderResquestModel>> CreatePuOrder(Guid applicationId, PUOrderResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-puorder");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<PUOrderResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Purchase Invoice
        /// <summary>
        /// Posts a purchase invoice to create-purchaseinvoice and parses the reply into the
        /// purchase invoice model.
        /// </summary>
        public async Task<ResponseObject<PurchaseInvoiceResquestModel>> CreatePurchaseInvoice(Guid applicationId, PurchaseInvoiceResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-purchaseinvoice");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<PurchaseInvoiceResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Stock Transfer
        /// <summary>
        /// Posts a stock transfer model to create-stocktransfer. The caller picks this method by
        /// passing a StockTransferResquestModel.
        /// </summary>
        public async Task<ResponseObject<StockTransferResquestModel>> CreateStockTransfer(Guid applicationId, StockTransferResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-stocktransfer");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<StockTransferResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Accounting Object
        public async Task<ResponseObject<AccountingObjectResquestModel>> CreateStockTransfer(Guid applicationId, AccountingObjectResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-accountingobject");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<AccountingObjectResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Item
        /// <summary>
        /// Posts a new item to create-item, with the headers rebuilt for this call's applicationId.
        /// </summary>
        public async Task<ResponseObject<ItemResquestModel>> CreateItem(Guid applicationId, ItemResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-item");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<ItemResquestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Deletion is sent as a POST with the model in the JSON body, not as an HTTP DELETE, so
        /// the gateway reads which item to remove from that body.
        /// </summary>
        public async Task<ResponseObject<DeleteItemResquestModel>> DeleteItem(Guid applicationId, DeleteItemResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/delete-item");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<DeleteItemResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Accounting Object

        #region Object
        /// <summary>
        /// Posts an accounting object to create-accountingobject and returns the reply typed with
        /// the same model.
        /// </summary>
        public async Task<ResponseObject<AccountingObjectResquestModel>> CreateAccountingObject(Guid applicationId, AccountingObjectResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-accountingobject");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<AccountingObjectResquestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Like DeleteItem, this removal uses POST with a dedicated delete model in the body.
        /// </summary>
        public async Task<ResponseObject<DeleteAccountingObjectResquestModel>> DeleteAccountingObject(Guid applicationId, DeleteAccountingObjectResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/delete-accountingobject");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<DeleteAccountingObjectResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion

        #region Category
        /// <summary>
        /// Creates an accounting object category. The path literal is used exactly as written, so
        /// it must match the gateway's route character for character.
        /// </summary>
        public async Task<ResponseObject<AccountingObjectCategoryResquestModel>> CreateAccountingObjectCategory(Guid applicationId, AccountingObjectCategoryResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-accoungtingobjectcategory");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<AccountingObjectCategoryResquestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Updates send the whole update model with PUT rather than POST. The reply is parsed into
        /// the update model, not the create model.
        /// </summary>
        public async Task<ResponseObject<AccountingObjectCategoryUpdateResquestModel>> UpdateAccountingObjectCategory(Guid applicationId, AccountingObjectCategoryUpdateResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/update-accoungtingobjectcategory");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PutAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<AccountingObjectCategoryUpdateResquestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Deletes a category through POST to the delete path, which uses the same spelling of the
        /// category segment as the create and update paths.
        /// </summary>
        public async Task<ResponseObject<DeleteAccountingObjectCategoryResquestModel>> DeleteAccountingObjectCategory(Guid applicationId, DeleteAccountingObjectCategoryResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/delete-accoungtingobjectcategory");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<DeleteAccountingObjectCategoryResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion
        #endregion


        #region Item Category
        /// <summary>
        /// Creates an item category through POST. The Create, Update and Delete trio here mirrors
        /// the accounting object category methods.
        /// </summary>
        public async Task<ResponseObject<ItemCategoryResquestModel>> CreateItemCategory(Guid applicationId, ItemCategoryResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-itemcategory");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<ItemCategoryResquestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// PUT with the item category update model; the headers are rebuilt first, exactly as for
        /// POST calls.
        /// </summary>
        public async Task<ResponseObject<ItemCategoryUpdateResquestModel>> UpdateItemCategory(Guid applicationId, ItemCategoryUpdateResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/update-itemcategory");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PutAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<ItemCategoryUpdateResquestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Removes an item category by posting its delete model; no HTTP DELETE verb is used
        /// anywhere in this client.
        /// </summary>
        public async Task<ResponseObject<DeleteItemCategoryResquestModel>> DeleteItemCategory(Guid applicationId, DeleteItemCategoryResquestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/delete-itemcategory");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<DeleteItemCategoryResquestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Auto business
        /// <summary>
        /// Creates an auto business record. Its model names use Request rather than the Resquest
        /// spelling of the other models.
        /// </summary>
        public async Task<ResponseObject<AutoBusinessRequestModel>> CreateAutoBusiness(Guid applicationId, AutoBusinessRequestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/create-autobusiness");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<AutoBusinessRequestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Sends the auto business update model with PUT and parses the reply into the same update
        /// type.
        /// </summary>
        public async Task<ResponseObject<AutoBusinessUpdateRequestModel>> UpdateAutoBusiness(Guid applicationId, AutoBusinessUpdateRequestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/update-autobusiness");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PutAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<AutoBusinessUpdateRequestModel>>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Deletes an auto business record by posting the delete model.
        /// </summary>
        public async Task<ResponseObject<DeleteAutoBusinessRequestModel>> DeleteAutoBusiness(Guid applicationId, DeleteAutoBusinessRequestModel model)
        {
            var uri = new Uri(_settings.ServiceBaseUrl + "/v1/accounting/delete-autobusiness");

            BuildHttpClient(applicationId, _settings);

            var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Client.PostAsync(uri, content);
            return JsonConvert.DeserializeObject<ResponseObject<DeleteAutoBusinessRequestModel>>(await response.Content.ReadAsStringAsync());
        }
        #endregion


        #region Class build Http Client for API
        /// <summary>
        /// Gives this call its own Client from the base class, with this call's headers.
        /// </summary>
        private void BuildHttpClient(Guid applicationId, AccoutingGatewayServiceSettings settings)
        {
            NewClient();
            // Remove before Add keeps exactly one X-ApplicationId value; Add on an existing custom
            // header appends a second value instead of replacing it. The Guid goes out in its
            // default hyphenated form of 32 hex digits.
            Client.DefaultRequestHeaders.Remove("X-ApplicationId");
            Client.DefaultRequestHeaders.Add("X-ApplicationId", applicationId.ToString());

            // Authorization accepts a single value, so Add would throw if one were already
            // present; removing first avoids that. The value is "Bearer " followed by the
            // configured PublicKey.
            Client.DefaultRequestHeaders.Remove("Authorization");
            Client.DefaultRequestHeaders.Add("Authorization", "Bearer " + settings.PublicKey);
        }
        #endregion
    }
}
