/*
 * Entity Framework database-first context whose model comes from embedded EDMX metadata rather
 * than from code, with one DbSet per mapped entity type. The static CreateDataContext chooses the
 * connection details. When UseDirect is set it uses AppSettings; otherwise it uses
 * DataSettings.ConnectionString, and falls back to the GalvavioDataContext entry in the config
 * file when that is null or names no database. TestConnection and GetDateTime both get their
 * context from CreateDataContext, so they reach whichever server that choice selects. GetDateTime
 * returns the database server's clock, or this machine's clock when the query fails.
 */
using Galvavio.Common.DTO;
using Galvavio.Global;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;

namespace Galvavio.Data.Core.DAL
{
    public class GalvavioDataContext : DbContext
    {
        /// <summary>
        /// Accepts either a full connection string or a name=... reference. To work with this model
        /// it must be an EntityClient string that carries the metadata keys, as CreateDataContext
        /// builds. A plain SQL Server string would make EF try to build a Code First model, which
        /// OnModelCreating refuses.
        /// </summary>
        public GalvavioDataContext(string connectionString)
             : base(connectionString)
        {
        }

        /// <summary>
        /// Resolves the connection string named GalvavioDataContext from the application config
        /// file. CreateDataContext uses this when DataSettings holds no usable connection details.
        /// </summary>
        public GalvavioDataContext()
            : base("name=GalvavioDataContext")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls OnModelCreating only when it has to build a Code First model, which happens
            // when the connection string carries no EDMX metadata. Throwing here turns that
            // misconfiguration into an immediate error instead of a model inferred from these
            // classes.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// DbContext assigns public DbSet properties like these when an instance is constructed, so
        /// none of them starts out null. Each entity type must also exist in the EDMX model, or
        /// querying its set fails. The properties are virtual so a derived or mocked context can
        /// replace them.
        /// </summary>
        public virtual DbSet<AuditLog> AuditLog { get; set; }
        public virtual DbSet<Bank> Bank { get; set; }
        public virtual DbSet<Barcode> Barcode { get; set; }
        public virtual DbSet<BSMCourrierLabel> BSMCourrierLabel { get; set; }
        public virtual DbSet<BSMLayoutGroup> BSMLayoutGroup { get; set; }
        public virtual DbSet<BSMLock> BSMLock { get; set; }
        public virtual DbSet<BSMLockType> BSMLockType { get; set; }
        public virtual DbSet<BSMMobileDevice> BSMMobileDevice { get; set; }
        public virtual DbSet<BSMPick> BSMPick { get; set; }
        public virtual DbSet<BSMPickTraceable> BSMPickTraceable { get; set; }
        public virtual DbSet<BSMPostedID> BSMPostedID { get; set; }
        public virtual DbSet<BSMReport> BSMReport { get; set; }
        public virtual DbSet<BSMShift> BSMShift { get; set; }
        public virtual DbSet<BSMTraceableItem> BSMTraceableItem { get; set; }
        public virtual DbSet<BSMWarehouse> BSMWarehouse { get; set; }
        public virtual DbSet<BSMWarehouseBin> BSMWarehouseBin { get; set; }
        public virtual DbSet<BSMWarehouseBinActivity> BSMWarehouseBinActivity { get; set; }
        public virtual DbSet<BSMWarehouseBinStock> BSMWarehouseBinStock { get; set; }
        public virtual DbSet<BSMWarehousePallet> BSMWarehousePallet { get; set; }
        public virtual DbSet<BSMWarehousePalletContent> BSMWarehousePalletContent { get; set; }
        public virtual DbSet<BSMWarehouseRack> BSMWarehouseRack { get; set; }
        public virtual DbSet<BSMWebActivity> BSMWebActivity { get; set; }
        public virtual DbSet<BSMWebUser> BSMWebUser { get; set; }
        public virtual DbSet<CustomerDeliveryAddress> CustomerDeliveryAddress { get; set; }
        public virtual DbSet<GDNItem> GDNItem { get; set; }
        public virtual DbSet<GRNItem> GRNItem { get; set; }
        public virtual DbSet<Invoice> Invoice { get; set; }
        public virtual DbSet<POPOrder> POPOrder { get; set; }
        public virtual DbSet<PriceItem> PriceItem { get; set; }
        public virtual DbSet<PrintQueue> PrintQueue { get; set; }
        public virtual DbSet<Project> Project { get; set; }
        public virtual DbSet<ProjectCostCode> ProjectCostCode { get; set; }
        public virtual DbSet<ProjectResource> ProjectResource { get; set; }
        public virtual DbSet<ProjectResourceType> ProjectResourceType { get; set; }
        public virtual DbSet<ProjectStatus> ProjectStatus { get; set; }
        public virtual DbSet<SOPOrder> SOPOrder { get; set; }
        public virtual DbSet<StockCategory> StockCategory { get; set; }
        public virtual DbSet<StockImage> StockImage { get; set; }
        public virtual DbSet<StockTran> StockTran { get; set; }
        public virtual DbSet<Supplier> Supplier { get; set; }
        public virtual DbSet<SupplierDeliveryAddress> SupplierDeliveryAddress { get; set; }
        public virtual DbSet<TranType> TranType { get; set; }
        public virtual DbSet<UserCompany> UserCompany { get; set; }
        public virtual DbSet<zBank> zBank { get; set; }
        public virtual DbSet<zCompany> zCompany { get; set; }
        public virtual DbSet<zCustomer> zCustomer { get; set; }
        public virtual DbSet<zCustomerDeliveryAddress> zCustomerDeliveryAddress { get; set; }
        public virtual DbSet<zGDNItem> zGDNItem { get; set; }
        public virtual DbSet<zInvoice> zInvoice { get; set; }
        public virtual DbSet<zPOPOrder> zPOPOrder { get; set; }
        public virtual DbSet<zPriceItem> zPriceItem { get; set; }
        public virtual DbSet<zProject> zProject { get; set; }
        public virtual DbSet<zProjectCostCode> zProjectCostCode { get; set; }
        public virtual DbSet<zProjectResource> zProjectResource { get; set; }
        public virtual DbSet<zProjectResourceType> zProjectResourceType { get; set; }
        public virtual DbSet<zProjectStatus> zProjectStatus { get; set; }
        public virtual DbSet<zSOPOrder> zSOPOrder { get; set; }
        public virtual DbSet<zStockCategory> zStockCategory { get; set; }
        public virtual DbSet<zStockTran> zStockTran { get; set; }
        public virtual DbSet<zSupplier> zSupplier { get; set; }
        public virtual DbSet<zSupplierDeliveryAddress> zSupplierDeliveryAddress { get; set; }
        public virtual DbSet<zTaxCode> zTaxCode { get; set; }
        public virtual DbSet<zTraceableItem> zTraceableItem { get; set; }
        public virtual DbSet<BillOfMaterials> BillOfMaterials { get; set; }
        public virtual DbSet<BSMVersion> BSMVersion { get; set; }
        public virtual DbSet<Currency> Currency { get; set; }
        public virtual DbSet<NullStockImage> NullStockImage { get; set; }
        public virtual DbSet<PriceList> PriceList { get; set; }
        public virtual DbSet<ProjectCostType> ProjectCostType { get; set; }
        public virtual DbSet<zBarcode> zBarcode { get; set; }
        public virtual DbSet<zBillOfMaterials> zBillOfMaterials { get; set; }
        public virtual DbSet<zCurrency> zCurrency { get; set; }
        public virtual DbSet<zPriceList> zPriceList { get; set; }
        public virtual DbSet<zProjectCostType> zProjectCostType { get; set; }
        public virtual DbSet<BSMAuditLogVw> BSMAuditLogVw { get; set; }
        public virtual DbSet<BSMBackOrdersVw> BSMBackOrdersVw { get; set; }
        public virtual DbSet<BSMLockVw> BSMLockVw { get; set; }
        public virtual DbSet<BSMMobileDeviceVw> BSMMobileDeviceVw { get; set; }
        public virtual DbSet<BSMNonCountedStockTakeVw> BSMNonCountedStockTakeVw { get; set; }
        public virtual DbSet<BSMOpenPickableSalesOrdersVw> BSMOpenPickableSalesOrdersVw { get; set; }
        public virtual DbSet<BSMPalletHistoryVw> BSMPalletHistoryVw { get; set; }
        public virtual DbSet<BSMPickHistoryVw> BSMPickHistoryVw { get; set; }
        public virtual DbSet<BSMShiftVw> BSMShiftVw { get; set; }
        public virtual DbSet<BSMTraceableStockLevelVw> BSMTraceableStockLevelVw { get; set; }
        public virtual DbSet<BSMTraceableTransactionVw> BSMTraceableTransactionVw { get; set; }
        public virtual DbSet<BSMWarehouseBinVw> BSMWarehouseBinVw { get; set; }
        public virtual DbSet<BSMWarehouseLevelStockVw> BSMWarehouseLevelStockVw { get; set; }
        public virtual DbSet<BSMWarehouseStockVw> BSMWarehouseStockVw { get; set; }
        public virtual DbSet<BSMDespatchedSOPOrder> BSMDespatchedSOPOrder { get; set; }
        public virtual DbSet<BSMTransaction> BSMTransaction { get; set; }
        public virtual DbSet<InvoiceItem> InvoiceItem { get; set; }
        public virtual DbSet<SOPItem> SOPItem { get; set; }
        public virtual DbSet<Stock> Stock { get; set; }
        public virtual DbSet<zGRNItem> zGRNItem { get; set; }
        public virtual DbSet<zInvoiceItem> zInvoiceItem { get; set; }
        public virtual DbSet<zPOPItem> zPOPItem { get; set; }
        public virtual DbSet<zSOPItem> zSOPItem { get; set; }
        public virtual DbSet<zStock> zStock { get; set; }
        public virtual DbSet<BSMOutstandingPODetailsVw> BSMOutstandingPODetailsVw { get; set; }
        public virtual DbSet<BSMPickVw> BSMPickVw { get; set; }
        public virtual DbSet<BSMPrintQueueVw> BSMPrintQueueVw { get; set; }
        public virtual DbSet<BSMRegularStockVw> BSMRegularStockVw { get; set; }
        public virtual DbSet<BSMSalesOrderLineVw> BSMSalesOrderLineVw { get; set; }
        public virtual DbSet<BSMStockQuantityVw> BSMStockQuantityVw { get; set; }
        public virtual DbSet<BSMTraceableStockVw> BSMTraceableStockVw { get; set; }
        public virtual DbSet<BSMTransactionVw> BSMTransactionVw { get; set; }
        public virtual DbSet<BSMWebActivityVw> BSMWebActivityVw { get; set; }
        public virtual DbSet<BSMWarehouseBinActivityVw> BSMWarehouseBinActivityVw { get; set; }
        public virtual DbSet<BSMWarehouseBilling> BSMWarehouseBilling { get; set; }
        public virtual DbSet<POPItem> POPItem { get; set; }
        public virtual DbSet<BSMTraceableItemSetting> BSMTraceableItemSetting { get; set; }
        public virtual DbSet<BSMStockVw> BSMStockVw { get; set; }
        public virtual DbSet<BSMSOPAllocations> BSMSOPAllocations { get; set; }
        public virtual DbSet<BSMPOPAllocations> BSMPOPAllocations { get; set; }
        public virtual DbSet<StockAllocation> StockAllocation { get; set; }
        public virtual DbSet<BSMSOPItem> BSMSOPItem { get; set; }
        public virtual DbSet<BSMSOPOrder> BSMSOPOrder { get; set; }
        public virtual DbSet<StockDiscount> StockDiscount { get; set; }
        public virtual DbSet<Customer> Customer { get; set; }
        public virtual DbSet<Company> Company { get; set; }
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<BSMDespatchedSOPOrderVw> BSMDespatchedSOPOrderVw { get; set; }
        public virtual DbSet<BSMTraceableTransaction> BSMTraceableTransaction { get; set; }
        public virtual DbSet<BSMOpenSalesOrdersVw> BSMOpenSalesOrdersVw { get; set; }
        public virtual DbSet<BSMSaleOrdersForDespatchVw> BSMSaleOrdersForDespatchVw { get; set; }
        public virtual DbSet<BSMSaleOrdersForPickVw> BSMSaleOrdersForPickVw { get; set; }
        public virtual DbSet<BSMSalesOrderDespatchReportVw> BSMSalesOrderDespatchReportVw { get; set; }
        public virtual DbSet<WebOrderLine> WebOrderLine { get; set; }
        public virtual DbSet<WebOrder> WebOrder { get; set; }
        public virtual DbSet<BSMOutstandingPOsVw> BSMOutstandingPOsVw { get; set; }
        public virtual DbSet<CustomerTransactions> CustomerTransactions { get; set; }
        public virtual DbSet<Nominal> Nominal { get; set; }
        public virtual DbSet<TaxCode> TaxCode { get; set; }
        public virtual DbSet<BSMSetting> BSMSetting { get; set; }
        public virtual DbSet<InvoiceItemVw> InvoiceItemVw { get; set; }
        public virtual DbSet<InvoiceVw> InvoiceVw { get; set; }

        #region Static Database Methods

        /// <summary>
        /// Create an new EntityContext passing in the connection settings.
        /// </summary>
        /// <returns></returns>
        public static GalvavioDataContext CreateDataContext()
        {

            //Get the company code
            string companyID = AppSettings.CompanyID;

            // UseDirect selects where the connection details come from. True reads the server,
            // database and login held on AppSettings. False goes through
            // DataSettings.ConnectionString, which may be unset.
            if (AppSettings.UseDirect == false)
            {
                // No connection details have been supplied at all, so fall back to the named
                // config entry.
                if (DataSettings.ConnectionString == null)
                {
                    //Create default connection string.
                    return new GalvavioDataContext();
                }
                else
                {
                    // A connection object whose Database is null or empty is treated like a
                    // missing one. Its Server and login values are then ignored, and the config
                    // entry is used instead.
                    if (!string.IsNullOrEmpty(DataSettings.ConnectionString.Database))
                    {
                        //Setup a sql connection string.
                        SqlConnectionStringBuilder oSqlBuilder = new SqlConnectionStringBuilder();
                        oSqlBuilder.DataSource = DataSettings.ConnectionString.Server;
                        oSqlBuilder.InitialCatalog = DataSettings.ConnectionString.Database;
                        // Windows authentication is used when the trusted flag is true. The SQL
                        // user name and password are added only when it is false, so a trusted
                        // connection carries no credentials.
                        oSqlBuilder.IntegratedSecurity = DataSettings.ConnectionString.IsTrustedConnection;

                        if (DataSettings.ConnectionString.IsTrustedConnection == false)
                        {
                            oSqlBuilder.UserID = DataSettings.ConnectionString.UserName;
                            oSqlBuilder.Password = DataSettings.ConnectionString.Password;
                        }

                        //Setup an Entity connection string.
                        System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder oEntityBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
                        // System.Data.SqlClient is the ADO.NET provider invariant name that EF
                        // uses to open the inner SQL Server connection.
                        oEntityBuilder.Provider = "System.Data.SqlClient";
                        // The SQL Server string is nested inside the entity string as its provider
                        // connection string; the builder adds the quoting the nesting needs.
                        oEntityBuilder.ProviderConnectionString = oSqlBuilder.ToString();
                        oEntityBuilder.Metadata = @"res://*/DAL.GalvavioModel.csdl|res://*/DAL.GalvavioModel.ssdl|res://*/DAL.GalvavioModel.msl";

                        // Example: server SRV, database DB, trusted connection gives a provider
                        // string with Data Source=SRV, Initial Catalog=DB and Integrated
                        // Security=True. That string is wrapped together with the provider and
                        // metadata keys into a single entity connection string.
                        string sConnectionString = oEntityBuilder.ToString();
                        return new GalvavioDataContext(sConnectionString);
                    }
                    else
                    {
                        // Reached when a connection object exists but names no database.
                        return new GalvavioDataContext();
                    }
                }
            }
            else
            {
                //Setup a sql connection string.
                SqlConnectionStringBuilder oSqlBuilder = new SqlConnectionStringBuilder();
                // Direct mode reads the server, database and credentials straight from
                // AppSettings. DataSettings is not consulted, so whatever it holds has no effect
                // here.
                oSqlBuilder.DataSource = AppSettings.Server;
                oSqlBuilder.InitialCatalog = AppSettings.Database;
                oSqlBuilder.IntegratedSecurity = AppSettings.IsTrustedConnection;

                if (AppSettings.IsTrustedConnection == false)
                {
                    oSqlBuilder.UserID = AppSettings.SQLUser;
                    oSqlBuilder.Password = AppSettings.SQLPassword;
                }

                //Setup an Entity connection string.
                System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder oEntityBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
                // The provider and metadata are the same as in the DataSettings branch. The two
                // branches differ only in where the server, database and login come from.
                oEntityBuilder.Provider = "System.Data.SqlClient";
                oEntityBuilder.ProviderConnectionString = oSqlBuilder.ToString();
                oEntityBuilder.Metadata = @"res://*/DAL.GalvavioModel.csdl|res://*/DAL.GalvavioModel.ssdl|res://*/DAL.GalvavioModel.msl";

                string sConnectionString = oEntityBuilder.ToString();
                return new GalvavioDataContext(sConnectionString);
            }

        }

        /// <summary>
        /// Check if the passed in database exists.
        /// </summary>
        /// <returns></returns>
        public static bool TestConnection()
        {

            try
            {
                // The using block disposes the context and the connection it opened, whether
                // Exists returns or throws.
                using (var dataContext = GalvavioDataContext.CreateDataContext())
                {
                    // Database.Exists asks the server whether the database named in the connection
                    // string is present. Errors that throw here, such as an unreachable server,
                    // are caught below.
                    return dataContext.Database.Exists();
                }
            }
            catch (Exception ex)
            {
                // Callers cannot tell a missing database from a failed connection, because both
                // give false.
                return false;
            }
        }

        public static DateTime GetDateTime()
        {
            try
            {
                GalvavioDataContext oDataContext = GalvavioDataContext.CreateDataContext();

                // SqlQuery is deferred, so nothing is sent until First enumerates it on the next
                // line. That keeps any connection or query error inside the try.
                var oDateTime = oDataContext.Database.SqlQuery<DateTime>("SELECT getdate()");

                // getdate() returns the server's local date and time as one row, so First takes
                // that single value.
                return oDateTime.AsEnumerable().First();
            }
            catch
            {
                // Falls back to this machine's local clock, which may differ from the server's.
                // The result therefore depends on whether the database answered.
                return DateTime.Now;
            }

        }

        #endregion
    }
}
