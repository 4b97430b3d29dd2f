/*
 * Declares the operations of the accounting gateway client, each taking the caller's application
 * id and a request model. Each returns an awaitable ResponseObject typed with the same model that
 * was sent. Consumers resolve it from dependency injection, where it maps to
 * AccountingGatewayClient with scoped lifetime, so each scope gets its own instance.
 */
using GALREVAN.AccountingGateway.Models;
using GALREVAN.Framework.Common.Responses;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace GALREVAN.AccountingGateway.Client
{
    /// <summary>
    /// Every member pairs a request model with a reply of the same type. Adding an endpoint means
    /// choosing that model for both sides and adding a matching method to AccountingGatewayClient.
    /// </summary>
    public interface IAccountingGatewayClient
    {

        #region Sale order
        /// <summary>
        /// In the shipped implementation, awaiting the task surfaces transport and JSON parse
        /// errors as exceptions, while a non-success HTTP status does not throw.
        /// </summary>
        Task<ResponseObject<SaleOrderResquestModel>> CreateSaleOrder(Guid applicationId, SaleOrderResquestModel model);
        #endregion


        #region Sale invoice
        Task<ResponseObject<SaleInvoiceResquestModel>> CreateSaleInvoice(Guid applicationId, SaleInvoiceResquestModel model);
        #endregion


        #region PU Order
        Task<ResponseObject<PUOrderResquestModel>> CreatePuOrder(Guid applicationId, PUOrderResquestModel model);
        #endregion


        #region Puchase Invoice
        Task<ResponseObject<PurchaseInvoiceResquestModel>> CreatePurchaseInvoice(Guid applicationId, PurchaseInvoiceResquestModel model);
        #endregion


        #region Stock Transfer
        Task<ResponseObject<StockTransferResquestModel>> CreateStockTransfer(Guid applicationId, StockTransferResquestModel model);
        #endregion


        #region Accounting Object
        Task<ResponseObject<AccountingObjectResquestModel>> CreateStockTransfer(Guid applicationId, AccountingObjectResquestModel model);
        #endregion


        #region Item
        Task<ResponseObject<ItemResquestModel>> CreateItem(Guid applicationId, ItemResquestModel model);
        /// <summary>
        /// Deletes take their own model type, distinct from the create model, so the delete
        /// payload's shape can differ from the record's.
        /// </summary>
        Task<ResponseObject<DeleteItemResquestModel>> DeleteItem(Guid applicationId, DeleteItemResquestModel model);
        #endregion


        #region Accounting Object
        #region Object
        Task<ResponseObject<AccountingObjectResquestModel>> CreateAccountingObject(Guid applicationId, AccountingObjectResquestModel model);
        Task<ResponseObject<DeleteAccountingObjectResquestModel>> DeleteAccountingObject(Guid applicationId, DeleteAccountingObjectResquestModel model);
        #endregion

        #region Category
        Task<ResponseObject<AccountingObjectCategoryResquestModel>> CreateAccountingObjectCategory(Guid applicationId, AccountingObjectCategoryResquestModel model);
        /// <summary>
        /// Update members take a separate update model, and the implementation sends them with PUT
        /// instead of POST.
        /// </summary>
        Task<ResponseObject<AccountingObjectCategoryUpdateResquestModel>> UpdateAccountingObjectCategory(Guid applicationId, AccountingObjectCategoryUpdateResquestModel model);
        Task<ResponseObject<DeleteAccountingObjectCategoryResquestModel>> DeleteAccountingObjectCategory(Guid applicationId, DeleteAccountingObjectCategoryResquestModel model);
        #endregion
        #endregion


        #region ItemCategory
        Task<ResponseObject<ItemCategoryResquestModel>> CreateItemCategory(Guid applicationId, ItemCategoryResquestModel model);
        Task<ResponseObject<ItemCategoryUpdateResquestModel>> UpdateItemCategory(Guid applicationId, ItemCategoryUpdateResquestModel model);
        /// <summary>
        /// The delete member takes a dedicated delete model, and the implementation sends it with
        /// POST.
        /// </summary>
        Task<ResponseObject<DeleteItemCategoryResquestModel>> DeleteItemCategory(Guid applicationId, DeleteItemCategoryResquestModel model);
        #endregion


        #region Auto business
        Task<ResponseObject<AutoBusinessRequestModel>> CreateAutoBusiness(Guid applicationId, AutoBusinessRequestModel model);
        /// <summary>
        /// Like the category updates, this is the only auto business member whose implementation
        /// uses PUT.
        /// </summary>
        Task<ResponseObject<AutoBusinessUpdateRequestModel>> UpdateAutoBusiness(Guid applicationId, AutoBusinessUpdateRequestModel model);
        Task<ResponseObject<DeleteAutoBusinessRequestModel>> DeleteAutoBusiness(Guid applicationId, DeleteAutoBusinessRequestModel model);
        #endregion
    }
}
