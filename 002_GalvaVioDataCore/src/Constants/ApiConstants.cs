/*
 * Holds the base address of the remote HTTP API and the relative route of each resource it
 * exposes, as compile-time constants. The routes have no leading slash and the base has no
 * trailing one, so building a request URL needs a separator between them.
 */
namespace Galvavio.Data.Core.Constants
{
    public static class ApiConstants
    {
        /// <summary>
        /// Being const, these values are copied into every assembly that uses them at compile time,
        /// so changing one means rebuilding those assemblies.
        /// </summary>
        public const string BaseApiUrl = "http://sageapi.example:8080";
        public const string PingEndpoint = "api/ping";
        public const string AuthEndpoint = "api/users";
        public const string CompaniesEndpoint = "api/companies";
        public const string StockEndpoint = "api/stock";
        public const string BinsEndpoint = "api/bins";
        public const string BarcodesEndpoint = "api/barcodes";
        /// <summary>
        /// Route spellings are fixed strings that mix singular forms (customer, supplier, pallet,
        /// project, courier) with plural ones, so use the constant rather than rebuilding a path by
        /// hand.
        /// </summary>
        public const string CustomersEndpoint = "api/customer";
        public const string InvoicesEndpoint = "api/invoices";
        public const string SuppliersEndpoint = "api/supplier";
        public const string TraceableItemsEndpoint = "api/traceableitems";
        public const string PicksEndpoint = "api/picks";
        public const string SettingsEndpoint = "api/settings";
        public const string MobileDeviceEndpoint = "api/mobiledevice";
        public const string TransactionsEndpoint = "api/transactions";
        public const string WarehousesEndpoint = "api/warehouses";
        public const string InternalAreasEndpoint = "api/internalareas";
        public const string AnalysisEndpoint = "api/analysis";
        public const string SalesOrdersEndpoint = "api/salesorders";
        public const string DespatchEndpoint = "api/despatch";
        public const string PurchaseOrdersEndpoint = "api/purchaseorders";
        public const string DriversEndpoint = "api/drivers";
        public const string PalletsEndpoint = "api/pallet";
        public const string ProjectsEndpoint = "api/project";
        public const string BillOfMaterialsEndpoint = "api/billofmaterials";
        public const string CourierLabelEndpoint = "api/courier";
        public const string ReportEndpoint = "api/report";
        public const string WebEndpoint = "api/web";
    }
}
