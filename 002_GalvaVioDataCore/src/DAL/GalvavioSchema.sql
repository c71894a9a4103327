-- GalvavioSchema.sql: the database behind GalvavioDataContext, in SQLite's dialect.
--
-- Creates every table and view that the model (DAL/GalvavioModel.csdl|ssdl|msl) maps, plus the
-- tables that given raw SQL reads outside the model.  Run it once on an empty database, e.g.
--     sqlite3 App_Data/Galvavio.db < GalvavioSchema.sql
--
-- Conventions:
-- * Column names are the entity class property names (TaxCode.TaxCode1 is column TaxCode,
--   Barcode.Barcode1 is column Barcode, as in the database-first model).
-- * Declared types are the names System.Data.SQLite reads back as the property's CLR type:
--   INTEGER long, INT int, SMALLINT short, BIT bool, REAL double, NUMERIC decimal, DATETIME
--   DateTime, TEXT string, BLOB byte[], UNIQUEIDENTIFIER Guid.
-- * Text columns are COLLATE NOCASE, as SQL Server's default collation compares.
-- * Identity IDs are INTEGER PRIMARY KEY AUTOINCREMENT; NOT NULL where the property is not
--   nullable.
-- * No rows are inserted here.  BSMSetting.OSVersion is a licence value and stays NULL.

-- ------------------------------------------------------------------------------------------------
-- Tables of the model (103), one per entity set that is not a view.
-- ------------------------------------------------------------------------------------------------
CREATE TABLE [AuditLog] (
    [AuditLogId] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] INTEGER,
    [EPOSUserId] INTEGER,
    [LogDate] DATETIME NOT NULL,
    [Activity] TEXT COLLATE NOCASE,
    [TableName] TEXT COLLATE NOCASE,
    [OldValue] TEXT COLLATE NOCASE,
    [NewValue] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [Bank] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [AccountName] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [Barcode] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Barcode] TEXT COLLATE NOCASE,
    [StockID] INTEGER,
    [StockCode] TEXT COLLATE NOCASE,
    [Multiplier] NUMERIC,
    [Deleted] BIT NOT NULL,
    [IsSageBarcode] BIT NOT NULL,
    [IsGTINBarcode] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMCourrierLabel] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SOPOrderID] INTEGER NOT NULL,
    [OrderNumber] INT NOT NULL,
    [BatchReference] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CountryCode] TEXT COLLATE NOCASE,
    [ContactName] TEXT COLLATE NOCASE,
    [ContactNumber] TEXT COLLATE NOCASE,
    [ContactEmail] TEXT COLLATE NOCASE,
    [CustomerOrderNumber] TEXT COLLATE NOCASE,
    [ServiceCode] TEXT COLLATE NOCASE,
    [NumberOfParcels] INT NOT NULL,
    [Printed] BIT NOT NULL,
    [PrintedDate] DATETIME,
    [CreatedDate] DATETIME NOT NULL,
    [Deleted] BIT NOT NULL
);

CREATE TABLE [BSMLayoutGroup] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT COLLATE NOCASE,
    [IsDefaultLayout] BIT NOT NULL,
    [Deleted] BIT NOT NULL,
    [MobileLayout] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);
-- The default layout group: BSMLayoutGroupBLL.Save expects one to exist before any group is
-- made the default, and web documents (J65) use its report layouts.
INSERT INTO [BSMLayoutGroup] ([Name], [IsDefaultLayout], [Deleted], [MobileLayout]) VALUES ('Default', 1, 0, 0);

CREATE TABLE [BSMLock] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LockTypeID] INT NOT NULL,
    [OrderNumber] INT NOT NULL,
    [UserID] INT NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMLockType] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LockType] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMMobileDevice] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DeviceID] TEXT COLLATE NOCASE,
    [LastLoginDate] DATETIME NOT NULL,
    [UserID] INTEGER NOT NULL,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMPick] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserID] INTEGER,
    [BatchReference] TEXT COLLATE NOCASE,
    [OrderNumber] INT NOT NULL,
    [ItemNumber] SMALLINT NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [QtyPicked] REAL NOT NULL,
    [Despatched] BIT NOT NULL,
    [Deleted] BIT NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMPickTraceable] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BSMPickID] INTEGER NOT NULL,
    [BSMTraceableItemID] INTEGER,
    [Quantity] NUMERIC NOT NULL,
    [LotNumber] TEXT COLLATE NOCASE,
    [SerialNumber] TEXT COLLATE NOCASE,
    [ExpiryDate] DATETIME,
    [SOPItemID] INTEGER,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMPostedID] (
    [BSMTransactionID] INTEGER NOT NULL PRIMARY KEY,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMReport] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ReportName] TEXT COLLATE NOCASE,
    [ReportLayout] TEXT COLLATE NOCASE,
    [LayoutGroupID] INTEGER NOT NULL,
    [LastUpdatedUserID] INTEGER NOT NULL,
    [LastUpdated] DATETIME NOT NULL,
    [ReportTypeID] INT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMShift] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectID] INTEGER NOT NULL,
    [ProjectCostCodeID] INTEGER NOT NULL,
    [ProjectResourceID] INTEGER NOT NULL,
    [ProjectReference] TEXT COLLATE NOCASE,
    [ProjectCostCodeReference] TEXT COLLATE NOCASE,
    [ProjectResourceReference] TEXT COLLATE NOCASE,
    [ProjectResourceRate] NUMERIC NOT NULL,
    [StartDateTime] DATETIME NOT NULL,
    [EndDateTime] DATETIME,
    [Notes] TEXT COLLATE NOCASE,
    [Posted] BIT NOT NULL,
    [Deleted] BIT NOT NULL,
    [LastUpdated] DATETIME NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMTraceableItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC NOT NULL,
    [LotNumber] TEXT COLLATE NOCASE,
    [SerialNumber] TEXT COLLATE NOCASE,
    [ExpiryDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [AllocatedQty] NUMERIC NOT NULL,
    [QuantityOut] NUMERIC NOT NULL
);

CREATE TABLE [BSMWarehouse] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Warehouse] TEXT COLLATE NOCASE,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehouseBin] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BSMWarehouseRackID] INTEGER NOT NULL,
    [BinLocationName] TEXT COLLATE NOCASE,
    [BinLevel] INT NOT NULL,
    [BinSpace] INT NOT NULL,
    [BinColumn] INT NOT NULL,
    [ColumnCode] TEXT COLLATE NOCASE,
    [Deleted] BIT NOT NULL,
    [ScanCode] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehouseBinActivity] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER NOT NULL,
    [BSMWarehouseBinID] INTEGER,
    [BSMPalletID] INTEGER,
    [StockCode] TEXT COLLATE NOCASE,
    [TransactionDate] DATETIME,
    [Quantity] NUMERIC NOT NULL,
    [ActivityType] INT,
    [CreatedDate] DATETIME NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehouseBinStock] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER NOT NULL,
    [BSMWarehouseBinID] INTEGER NOT NULL,
    [BSMPalletID] INTEGER,
    [StockCode] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC NOT NULL,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehousePallet] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [LotNumber] TEXT COLLATE NOCASE,
    [ContentBarcode] TEXT COLLATE NOCASE,
    [ExpDate] DATETIME,
    [Quantity] NUMERIC NOT NULL,
    [DateCreated] DATETIME NOT NULL,
    [Deleted] BIT NOT NULL,
    [DateIn] DATETIME,
    [DateOut] DATETIME,
    [UniqueID] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehousePalletContent] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BSMWarehousePalletID] INTEGER NOT NULL,
    [StockID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [LotNumber] TEXT COLLATE NOCASE,
    [ContentBarcode] TEXT COLLATE NOCASE,
    [ExpDate] DATETIME,
    [Quantity] NUMERIC NOT NULL,
    [DateCreated] DATETIME NOT NULL,
    [Deleted] BIT NOT NULL,
    [DateIn] DATETIME,
    [DateOut] DATETIME,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehouseRack] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BSMWarehouseID] INTEGER NOT NULL,
    [Code] TEXT COLLATE NOCASE,
    [Levels] INT NOT NULL,
    [Spaces] INT NOT NULL,
    [Columns] INT NOT NULL,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWebActivity] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BatchReference] TEXT COLLATE NOCASE,
    [TransactionDate] DATETIME NOT NULL,
    [StockID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [LotNumber] TEXT COLLATE NOCASE,
    [ExpiryDate] TEXT COLLATE NOCASE,
    [WebUserID] INTEGER,
    [Confirmed] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWebUser] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Login] TEXT COLLATE NOCASE,
    [PIN] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Deleted] BIT NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [CustomerDeliveryAddress] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [GDNItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GDN_NUMBER] INT,
    [ITEM_NUMBER] INT,
    [ORDER_NUMBER] INT,
    [ORDER_ITEM] SMALLINT,
    [ACCOUNT_REF] TEXT COLLATE NOCASE,
    [CUSTOMER_GDN_NUMBER] TEXT COLLATE NOCASE,
    [STOCK_CODE] TEXT COLLATE NOCASE,
    [DESCRIPTION] TEXT COLLATE NOCASE,
    [DATE] DATETIME,
    [QTY_DESPATCHED] REAL,
    [QTY_ON_ORDER] REAL,
    [PRINTED_FLAG] SMALLINT,
    [RECORD_CREATE_DATE] DATETIME,
    [RECORD_MODIFY_DATE] DATETIME,
    [RECORD_DELETED] SMALLINT,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [GRNItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GRN_NUMBER] INT,
    [ITEM_NUMBER] INT,
    [ORDER_NUMBER] INT,
    [ORDER_ITEM] SMALLINT,
    [ACCOUNT_REF] TEXT COLLATE NOCASE,
    [SUPPLIER_GRN_NUMBER] TEXT COLLATE NOCASE,
    [STOCK_CODE] TEXT COLLATE NOCASE,
    [DESCRIPTION] TEXT COLLATE NOCASE,
    [DATE] DATETIME,
    [QTY_RECEIVED] REAL,
    [QTY_ON_ORDER] REAL,
    [RECORD_CREATE_DATE] DATETIME,
    [RECORD_MODIFY_DATE] DATETIME,
    [RECORD_DELETED] SMALLINT,
    [CompanyID] TEXT COLLATE NOCASE,
    [GRNPrinted] BIT NOT NULL
);

CREATE TABLE [Invoice] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderType] INTEGER,
    [CustomerID] INTEGER,
    [CurrencyID] INTEGER,
    [Currency] TEXT COLLATE NOCASE,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [OrderNumber] TEXT COLLATE NOCASE,
    [GDNNumber] TEXT COLLATE NOCASE,
    [InvoiceCredit] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [InvoiceDate] DATETIME,
    [NetAmount] NUMERIC,
    [TaxAmount] NUMERIC,
    [GrossAmount] NUMERIC,
    [TakenBy] TEXT COLLATE NOCASE,
    [Printed] BIT,
    [Posted] BIT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [POPOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [AccountRef] TEXT COLLATE NOCASE,
    [Reference] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME,
    [ProjectID] INTEGER,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [PriceItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER,
    [PriceItemCode] TEXT COLLATE NOCASE,
    [PriceListCode] TEXT COLLATE NOCASE,
    [PriceType] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [Price] NUMERIC,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [CalcMethod] INT,
    [CalcValue] NUMERIC,
    [RounderMethod] INT,
    [RounderDirection] NUMERIC,
    [RounderMultipleOf] NUMERIC,
    [RounderAdjustment] NUMERIC
);

CREATE TABLE [PrintQueue] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BarcodeID] INTEGER NOT NULL,
    [Quantity] INT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [Project] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [CustomerRef] TEXT COLLATE NOCASE,
    [OrderNumber] TEXT COLLATE NOCASE,
    [StartDate] DATETIME,
    [EndDate] DATETIME,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [Analysis1] TEXT COLLATE NOCASE,
    [Analysis2] TEXT COLLATE NOCASE,
    [Analysis3] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [ProjectCostCode] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CostCode] INTEGER,
    [Reference] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [CostTypeID] INTEGER,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [ProjectResource] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ResourceID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Unit] TEXT COLLATE NOCASE,
    [DefaultCostCode] INTEGER,
    [Rate] NUMERIC,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [ProjectResourceType] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ResourceTypeID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [ProjectStatus] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StatusID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [IsDefault] BIT NOT NULL,
    [AllowPostings] BIT NOT NULL,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [SOPOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [OrderTypeCode] SMALLINT,
    [OrderOrQuote] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME,
    [DespatchDate] DATETIME,
    [AllocatedStatusCode] SMALLINT,
    [AllocatedStatus] TEXT COLLATE NOCASE,
    [DespatchStatusCode] SMALLINT,
    [DespatchStatus] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CAddress1] TEXT COLLATE NOCASE,
    [CAddress2] TEXT COLLATE NOCASE,
    [CAddress3] TEXT COLLATE NOCASE,
    [CAddress4] TEXT COLLATE NOCASE,
    [CAddress5] TEXT COLLATE NOCASE,
    [DeliveryName] TEXT COLLATE NOCASE,
    [DeliveryAddress1] TEXT COLLATE NOCASE,
    [DeliveryAddress2] TEXT COLLATE NOCASE,
    [DeliveryAddress3] TEXT COLLATE NOCASE,
    [DeliveryAddress4] TEXT COLLATE NOCASE,
    [DeliveryAddress5] TEXT COLLATE NOCASE,
    [VatRegNumber] TEXT COLLATE NOCASE,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [InvoiceNumberNumeric] INT,
    [ContactName] TEXT COLLATE NOCASE,
    [TakenBy] TEXT COLLATE NOCASE,
    [CustomerOrderNumber] TEXT COLLATE NOCASE,
    [CustomerTelephone] TEXT COLLATE NOCASE,
    [Notes1] TEXT COLLATE NOCASE,
    [Notes2] TEXT COLLATE NOCASE,
    [Notes3] TEXT COLLATE NOCASE,
    [CustomerDiscountRate] REAL,
    [ItemsNet] REAL,
    [ItemsTax] REAL,
    [ItemsGross] REAL,
    [CourierNumber] SMALLINT,
    [CourierName] TEXT COLLATE NOCASE,
    [Consignment] TEXT COLLATE NOCASE,
    [CarriageNominalCode] TEXT COLLATE NOCASE,
    [CarriageTaxCode] TEXT COLLATE NOCASE,
    [CarriageDeptNumber] SMALLINT,
    [CarriageDeptName] TEXT COLLATE NOCASE,
    [CarriageNet] REAL,
    [CarriageTax] REAL,
    [CarriageGross] REAL,
    [InvoiceNet] REAL,
    [InvoiceTax] REAL,
    [InvoiceGross] REAL,
    [Currency] SMALLINT,
    [CurrencyType] SMALLINT,
    [Printed] TEXT COLLATE NOCASE,
    [PrintedCode] SMALLINT,
    [DunsNumber] TEXT COLLATE NOCASE,
    [ProjectID] INT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [StockCategory] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Number] SMALLINT NOT NULL,
    [Name] TEXT COLLATE NOCASE,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [StockImage] (
    [StockID] INTEGER NOT NULL PRIMARY KEY,
    [FileName] TEXT COLLATE NOCASE,
    [FileImage] BLOB,
    [FileLastModifiedDate] DATETIME NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [StockTran] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TranNumber] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [Type] TEXT COLLATE NOCASE,
    [Date] DATETIME,
    [Reference] TEXT COLLATE NOCASE,
    [Reference_Numeric] TEXT COLLATE NOCASE,
    [Details] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [CostPrice] NUMERIC,
    [SalesPrice] NUMERIC,
    [QtyUsed] NUMERIC,
    [ISPReference] NUMERIC,
    [GDNNumber] INTEGER,
    [GRNNumber] INTEGER,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [Supplier] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [SupplierDeliveryAddress] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [TranType] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Description] TEXT COLLATE NOCASE
);

CREATE TABLE [UserCompany] (
    [UserID] INTEGER NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE NOT NULL,
    PRIMARY KEY ([UserID], [CompanyID])
);

CREATE TABLE [zBank] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [AccountName] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zCompany] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CompanyID] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [StartMonth] SMALLINT,
    [FinancialYear] SMALLINT,
    [AllowNegativeStock] SMALLINT,
    [RecordCreatedDate] DATETIME,
    [RecordModifiedDate] DATETIME,
    [BaseCurrency] INT NOT NULL,
    [Telephone1] TEXT COLLATE NOCASE,
    [Telephone2] TEXT COLLATE NOCASE,
    [VatRegNumber] TEXT COLLATE NOCASE,
    [AllCustomers] BIT NOT NULL,
    [PriceListPrices] BIT NOT NULL,
    [SpecialPrices] BIT NOT NULL,
    [DiscountByUnitPrice] BIT NOT NULL,
    [Fax] TEXT COLLATE NOCASE,
    [CountryCode] TEXT COLLATE NOCASE,
    [SalesTerms] TEXT COLLATE NOCASE,
    [ValueDiscount] BIT NOT NULL,
    [SalesDisc1] NUMERIC,
    [SalesDisc2] NUMERIC,
    [SalesDisc3] NUMERIC,
    [SalesDisc4] NUMERIC,
    [SalesDisc5] NUMERIC,
    [SalesDisc6] NUMERIC,
    [SalesDisc7] NUMERIC,
    [SalesDisc8] NUMERIC,
    [SalesDisc9] NUMERIC,
    [SalesDisc10] NUMERIC,
    [SalesSold1] NUMERIC,
    [SalesSold2] NUMERIC,
    [SalesSold3] NUMERIC,
    [SalesSold4] NUMERIC,
    [SalesSold5] NUMERIC,
    [SalesSold6] NUMERIC,
    [SalesSold7] NUMERIC,
    [SalesSold8] NUMERIC,
    [SalesSold9] NUMERIC,
    [SalesSold10] NUMERIC,
    [email] TEXT COLLATE NOCASE,
    [www] TEXT COLLATE NOCASE
);

CREATE TABLE [zCustomer] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CAddress1] TEXT COLLATE NOCASE,
    [CAddress2] TEXT COLLATE NOCASE,
    [CAddress3] TEXT COLLATE NOCASE,
    [CAddress4] TEXT COLLATE NOCASE,
    [CAddress5] TEXT COLLATE NOCASE,
    [ContactName] TEXT COLLATE NOCASE,
    [CountryCode] TEXT COLLATE NOCASE,
    [EMail] TEXT COLLATE NOCASE,
    [Analysis1] TEXT COLLATE NOCASE,
    [Analysis2] TEXT COLLATE NOCASE,
    [Analysis3] TEXT COLLATE NOCASE,
    [AccountOnHold] SMALLINT,
    [DefaultTaxCode] TEXT COLLATE NOCASE,
    [PricingRef] TEXT COLLATE NOCASE,
    [DiscountRate] REAL,
    [DiscountType] SMALLINT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zCustomerDeliveryAddress] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zGDNItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GDN_NUMBER] INT,
    [ITEM_NUMBER] INT,
    [ORDER_NUMBER] INT,
    [ORDER_ITEM] SMALLINT,
    [ACCOUNT_REF] TEXT COLLATE NOCASE,
    [CUSTOMER_GDN_NUMBER] TEXT COLLATE NOCASE,
    [STOCK_CODE] TEXT COLLATE NOCASE,
    [DESCRIPTION] TEXT COLLATE NOCASE,
    [DATE] DATETIME,
    [QTY_DESPATCHED] REAL,
    [QTY_ON_ORDER] REAL,
    [PRINTED_FLAG] SMALLINT,
    [RECORD_CREATE_DATE] DATETIME,
    [RECORD_MODIFY_DATE] DATETIME,
    [RECORD_DELETED] SMALLINT,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zInvoice] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderType] INTEGER,
    [CustomerID] INTEGER,
    [CurrencyID] INTEGER,
    [Currency] TEXT COLLATE NOCASE,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [OrderNumber] TEXT COLLATE NOCASE,
    [GDNNumber] TEXT COLLATE NOCASE,
    [InvoiceCredit] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [InvoiceDate] DATETIME,
    [NetAmount] NUMERIC,
    [TaxAmount] NUMERIC,
    [GrossAmount] NUMERIC,
    [TakenBy] TEXT COLLATE NOCASE,
    [Deleted] BIT,
    [Printed] BIT,
    [Posted] BIT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zPOPOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [AccountRef] TEXT COLLATE NOCASE,
    [Reference] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME,
    [ProjectID] INTEGER,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zPriceItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER,
    [PriceItemCode] TEXT COLLATE NOCASE,
    [PriceListCode] TEXT COLLATE NOCASE,
    [PriceType] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [Price] NUMERIC,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [CalcMethod] INT,
    [CalcValue] NUMERIC,
    [RounderMethod] INT,
    [RounderDirection] NUMERIC,
    [RounderMultipleOf] NUMERIC,
    [RounderAdjustment] NUMERIC
);

CREATE TABLE [zProject] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [CustomerRef] TEXT COLLATE NOCASE,
    [OrderNumber] TEXT COLLATE NOCASE,
    [StartDate] DATETIME,
    [EndDate] DATETIME,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [Analysis1] TEXT COLLATE NOCASE,
    [Analysis2] TEXT COLLATE NOCASE,
    [Analysis3] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zProjectCostCode] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CostCode] INTEGER,
    [Reference] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [CostTypeID] INTEGER,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zProjectResource] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ResourceID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Unit] TEXT COLLATE NOCASE,
    [DefaultCostCode] INTEGER,
    [Rate] NUMERIC,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zProjectResourceType] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ResourceTypeID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zProjectStatus] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StatusID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [IsDefault] BIT NOT NULL,
    [AllowPostings] BIT NOT NULL,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zSOPOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [OrderTypeCode] SMALLINT,
    [OrderOrQuote] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME,
    [DespatchDate] DATETIME,
    [AllocatedStatusCode] SMALLINT,
    [AllocatedStatus] TEXT COLLATE NOCASE,
    [DespatchStatusCode] SMALLINT,
    [DespatchStatus] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CAddress1] TEXT COLLATE NOCASE,
    [CAddress2] TEXT COLLATE NOCASE,
    [CAddress3] TEXT COLLATE NOCASE,
    [CAddress4] TEXT COLLATE NOCASE,
    [CAddress5] TEXT COLLATE NOCASE,
    [DeliveryName] TEXT COLLATE NOCASE,
    [DeliveryAddress1] TEXT COLLATE NOCASE,
    [DeliveryAddress2] TEXT COLLATE NOCASE,
    [DeliveryAddress3] TEXT COLLATE NOCASE,
    [DeliveryAddress4] TEXT COLLATE NOCASE,
    [DeliveryAddress5] TEXT COLLATE NOCASE,
    [VatRegNumber] TEXT COLLATE NOCASE,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [InvoiceNumberNumeric] INT,
    [ContactName] TEXT COLLATE NOCASE,
    [TakenBy] TEXT COLLATE NOCASE,
    [CustomerOrderNumber] TEXT COLLATE NOCASE,
    [CustomerTelephone] TEXT COLLATE NOCASE,
    [Notes1] TEXT COLLATE NOCASE,
    [Notes2] TEXT COLLATE NOCASE,
    [Notes3] TEXT COLLATE NOCASE,
    [CustomerDiscountRate] REAL,
    [ItemsNet] REAL,
    [ItemsTax] REAL,
    [ItemsGross] REAL,
    [CourierNumber] SMALLINT,
    [CourierName] TEXT COLLATE NOCASE,
    [Consignment] TEXT COLLATE NOCASE,
    [CarriageNominalCode] TEXT COLLATE NOCASE,
    [CarriageTaxCode] TEXT COLLATE NOCASE,
    [CarriageDeptNumber] SMALLINT,
    [CarriageDeptName] TEXT COLLATE NOCASE,
    [CarriageNet] REAL,
    [CarriageTax] REAL,
    [CarriageGross] REAL,
    [InvoiceNet] REAL,
    [InvoiceTax] REAL,
    [InvoiceGross] REAL,
    [Currency] SMALLINT,
    [CurrencyType] SMALLINT,
    [Printed] TEXT COLLATE NOCASE,
    [PrintedCode] SMALLINT,
    [DunsNumber] TEXT COLLATE NOCASE,
    [ProjectID] INT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zStockCategory] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Number] SMALLINT NOT NULL,
    [Name] TEXT COLLATE NOCASE,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zStockTran] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TranNumber] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [Type] TEXT COLLATE NOCASE,
    [Date] DATETIME,
    [Reference] TEXT COLLATE NOCASE,
    [Reference_Numeric] TEXT COLLATE NOCASE,
    [Details] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [CostPrice] NUMERIC,
    [SalesPrice] NUMERIC,
    [QtyUsed] NUMERIC,
    [ISPReference] NUMERIC,
    [GDNNumber] INTEGER,
    [GRNNumber] INTEGER,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zSupplier] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zSupplierDeliveryAddress] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zTaxCode] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TaxCode] TEXT COLLATE NOCASE,
    [TaxCodeID] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [TaxRate] REAL,
    [VatInclude] SMALLINT,
    [EuroSales] SMALLINT,
    [EuroPurchase] SMALLINT,
    [RelatedCode] SMALLINT,
    [RelatedRate] REAL,
    [ISReversedCharge] SMALLINT,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zTraceableItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC NOT NULL,
    [LotNumber] TEXT COLLATE NOCASE,
    [SerialNumber] TEXT COLLATE NOCASE,
    [ExpiryDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BillOfMaterials] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FinishedGoodCode] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [AssemblyLevel] INTEGER,
    [Quantity] NUMERIC,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMVersion] (
    [DBVersion] INT NOT NULL PRIMARY KEY
);

CREATE TABLE [Currency] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Number] INTEGER,
    [BaseCurrency] BIT,
    [ExchangeRate] NUMERIC,
    [Code] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [NullStockImage] (
    [FileImage] BLOB,
    [CompanyID] TEXT COLLATE NOCASE NOT NULL PRIMARY KEY
);

CREATE TABLE [PriceList] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PriceListCode] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [ProjectCostType] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CostTypeID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zBarcode] (
    [Barcode] TEXT COLLATE NOCASE NOT NULL,
    [StockID] INTEGER,
    [StockCode] TEXT COLLATE NOCASE,
    [Multiplier] NUMERIC,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE NOT NULL,
    PRIMARY KEY ([Barcode], [CompanyID])
);

CREATE TABLE [zBillOfMaterials] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FinishedGoodCode] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [AssemblyLevel] INTEGER,
    [Quantity] NUMERIC,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zCurrency] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Number] INTEGER,
    [BaseCurrency] BIT,
    [ExchangeRate] NUMERIC,
    [Code] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zPriceList] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PriceListCode] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zProjectCostType] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CostTypeID] INTEGER NOT NULL,
    [Reference] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMDespatchedSOPOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SOPOrderID] INTEGER NOT NULL,
    [BatchReference] TEXT COLLATE NOCASE,
    [OrderNumber] INT NOT NULL,
    [OrderTypeCode] SMALLINT,
    [OrderOrQuote] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME,
    [DespatchDate] DATETIME,
    [AllocatedStatusCode] SMALLINT,
    [AllocatedStatus] TEXT COLLATE NOCASE,
    [DespatchStatusCode] SMALLINT,
    [DespatchStatus] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CAddress1] TEXT COLLATE NOCASE,
    [CAddress2] TEXT COLLATE NOCASE,
    [CAddress3] TEXT COLLATE NOCASE,
    [CAddress4] TEXT COLLATE NOCASE,
    [CAddress5] TEXT COLLATE NOCASE,
    [DeliveryName] TEXT COLLATE NOCASE,
    [DeliveryAddress1] TEXT COLLATE NOCASE,
    [DeliveryAddress2] TEXT COLLATE NOCASE,
    [DeliveryAddress3] TEXT COLLATE NOCASE,
    [DeliveryAddress4] TEXT COLLATE NOCASE,
    [DeliveryAddress5] TEXT COLLATE NOCASE,
    [VatRegNumber] TEXT COLLATE NOCASE,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [InvoiceNumberNumeric] INT,
    [ContactName] TEXT COLLATE NOCASE,
    [TakenBy] TEXT COLLATE NOCASE,
    [CustomerOrderNumber] TEXT COLLATE NOCASE,
    [CustomerTelephone] TEXT COLLATE NOCASE,
    [Notes1] TEXT COLLATE NOCASE,
    [Notes2] TEXT COLLATE NOCASE,
    [Notes3] TEXT COLLATE NOCASE,
    [CustomerDiscountRate] REAL,
    [ItemsNet] REAL,
    [ItemsTax] REAL,
    [ItemsGross] REAL,
    [CourierNumber] SMALLINT,
    [CourierName] TEXT COLLATE NOCASE,
    [Consignment] TEXT COLLATE NOCASE,
    [CarriageNominalCode] TEXT COLLATE NOCASE,
    [CarriageTaxCode] TEXT COLLATE NOCASE,
    [CarriageDeptNumber] SMALLINT,
    [CarriageDeptName] TEXT COLLATE NOCASE,
    [CarriageNet] REAL,
    [CarriageTax] REAL,
    [CarriageGross] REAL,
    [InvoiceNet] REAL,
    [InvoiceTax] REAL,
    [InvoiceGross] REAL,
    [Currency] SMALLINT,
    [CurrencyType] SMALLINT,
    [Printed] TEXT COLLATE NOCASE,
    [PrintedCode] SMALLINT,
    [DunsNumber] TEXT COLLATE NOCASE,
    [ProjectID] INT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [BSMPrinted] BIT NOT NULL,
    [PostDespatch] BIT NOT NULL,
    [Despatched] BIT NOT NULL,
    [HasError] BIT NOT NULL,
    [ErrorText] TEXT COLLATE NOCASE,
    [PostPending] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [BSMEmailed] BIT NOT NULL
);

CREATE TABLE [BSMTransaction] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BatchReference] TEXT COLLATE NOCASE,
    [UserID] INTEGER,
    [TranTypeID] INTEGER NOT NULL,
    [CustomerID] INTEGER,
    [CustomerCode] TEXT COLLATE NOCASE,
    [SupplierID] INTEGER,
    [SupplierCode] TEXT COLLATE NOCASE,
    [ProjectID] INTEGER,
    [ProjectCode] TEXT COLLATE NOCASE,
    [StockID] INTEGER,
    [StockCode] TEXT COLLATE NOCASE,
    [SalesOrderNumber] INT,
    [SalesOrderID] INTEGER,
    [SalesOrderItemID] INTEGER,
    [PurchaseOrderNumber] TEXT COLLATE NOCASE,
    [PurchaseOrderID] INTEGER,
    [PurchaseOrderItemID] INTEGER,
    [TranDate] DATETIME,
    [Quantity] NUMERIC,
    [Location] TEXT COLLATE NOCASE,
    [NewLocation] TEXT COLLATE NOCASE,
    [RecordedStockLevel] NUMERIC,
    [Notes] TEXT COLLATE NOCASE,
    [OldPrice] NUMERIC,
    [NewPrice] NUMERIC,
    [StockOverRide] BIT NOT NULL,
    [HasError] BIT NOT NULL,
    [Confirmed] BIT NOT NULL,
    [Posted] BIT NOT NULL,
    [Deleted] BIT NOT NULL,
    [ErrorText] TEXT COLLATE NOCASE,
    [PostedReference] TEXT COLLATE NOCASE,
    [MiningStatus] INT,
    [DatePosted] DATETIME,
    [LastUpdated] DATETIME,
    [CreatedDate] DATETIME NOT NULL,
    [PostPending] BIT NOT NULL,
    [ProjectCostCodeID] INTEGER,
    [DespatchSalesOrder] BIT NOT NULL,
    [ProjectCostCode] INTEGER,
    [CustomerDeliveryAddressID] INTEGER,
    [CustomerDeliveryAddressCode] TEXT COLLATE NOCASE,
    [ItemNumber] SMALLINT,
    [Reference] TEXT COLLATE NOCASE,
    [PostToSage] BIT NOT NULL,
    [SageDate] DATETIME,
    [StockDescription] TEXT COLLATE NOCASE,
    [UnitSellingPrice] NUMERIC NOT NULL,
    [LineTotal] NUMERIC NOT NULL,
    [BaseTransactionID] INTEGER,
    [BaseTransactionStockCode] TEXT COLLATE NOCASE,
    [HoldPosting] BIT NOT NULL,
    [ExtOrderRef] TEXT COLLATE NOCASE,
    [QuantityRemaining] NUMERIC,
    [ProjectResource] INTEGER,
    [BSMShiftID] INTEGER,
    [ProjectResourceID] INTEGER,
    [ProjectReference] TEXT COLLATE NOCASE,
    [ProjectCostCodeReference] TEXT COLLATE NOCASE,
    [ProjectResourceReference] TEXT COLLATE NOCASE,
    [ProjectResourceRate] NUMERIC,
    [StartDateTime] DATETIME,
    [EndDateTime] DATETIME,
    [CompanyID] TEXT COLLATE NOCASE,
    [SalesUnitPrice] NUMERIC,
    [SalesUnitDiscount] NUMERIC,
    [DiscountPercent] NUMERIC
);

CREATE TABLE [InvoiceItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [InvoiceID] INTEGER,
    [StockID] INTEGER,
    [LineID] INTEGER,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [JobNumber] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [TextLine1] TEXT COLLATE NOCASE,
    [TextLine2] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [UnitPrice] NUMERIC,
    [DiscountAmount] NUMERIC,
    [DiscountPercentage] NUMERIC,
    [TaxCode] TEXT COLLATE NOCASE,
    [DeliveryDate] DATETIME,
    [FullNetAmount] NUMERIC,
    [NetValue] NUMERIC,
    [TaxValue] NUMERIC,
    [GrossValue] NUMERIC,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [SOPItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [ItemNumber] SMALLINT,
    [JobNumber] TEXT COLLATE NOCASE,
    [ServiceFlag] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Comment1] TEXT COLLATE NOCASE,
    [Comment2] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [QtyOrder] REAL,
    [QtyAllocated] REAL,
    [QtyDelivered] REAL,
    [QtyDespatch] REAL,
    [QtyLastDespatch] REAL,
    [DeliveryDate] DATETIME,
    [DueDate] DATETIME,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [UnitSellingPrice] NUMERIC NOT NULL,
    [LineTotal] NUMERIC NOT NULL,
    [ExtOrderRef] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE,
    [QuantiyToDespatch] REAL NOT NULL DEFAULT 0
);

-- Also STOCK to the raw SQL of SOPOrderBLL (GetItems, GetSOPOrderTraceableLinesAsync): STOCK_CODE
-- is a generated copy of StockCode for it; the model does not map it.
CREATE TABLE [Stock] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockCode] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [NominalCode] TEXT COLLATE NOCASE,
    [SupplierRef] TEXT COLLATE NOCASE,
    [SupplierPartNumber] TEXT COLLATE NOCASE,
    [Location] TEXT COLLATE NOCASE,
    [CommodityCode] TEXT COLLATE NOCASE,
    [SalesPrice] REAL,
    [WebDescription] TEXT COLLATE NOCASE,
    [WebDetails] TEXT COLLATE NOCASE,
    [WebCategory1] TEXT COLLATE NOCASE,
    [WebCategory2] TEXT COLLATE NOCASE,
    [WebCategory3] TEXT COLLATE NOCASE,
    [WebImageFile] TEXT COLLATE NOCASE,
    [WebPublish] SMALLINT,
    [WebSpecial] SMALLINT,
    [IntrastatCommodityCode] TEXT COLLATE NOCASE,
    [IntrastatImportDuty] TEXT COLLATE NOCASE,
    [IgnoreStockLevelFlag] SMALLINT,
    [DeptNumber] SMALLINT,
    [DeptName] TEXT COLLATE NOCASE,
    [TaxCode] TEXT COLLATE NOCASE,
    [AssemblyLevel] SMALLINT,
    [LinkLevel] SMALLINT,
    [StockCategory] SMALLINT,
    [StockCategoryName] TEXT COLLATE NOCASE,
    [StockTakeDate] DATETIME,
    [LastPurchasePrice] REAL,
    [LastDiscountPurchasePrice] REAL,
    [AverageCostPrice] REAL,
    [QtyInStock] REAL,
    [QtyOnOrder] REAL,
    [QtyAllocated] REAL,
    [QtyLastOrder] REAL,
    [QtyReorder] REAL,
    [QtyReorderLevel] REAL,
    [QtyLastStockTake] REAL,
    [QtyMakeup] REAL,
    [LastSaleDate] DATETIME,
    [LastPurchaseDate] DATETIME,
    [UnitWeight] REAL,
    [HasNoComponents] SMALLINT,
    [HasBom] TEXT COLLATE NOCASE,
    [Barcode] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [ThisRecord] INTEGER NOT NULL,
    [Inactive] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [CountryOfOrigin] TEXT COLLATE NOCASE,
    [LotTracked] BIT NOT NULL,
    [SerialTracked] BIT NOT NULL,
    [ExpiryDate] BIT NOT NULL,
    [TrackOnReceipt] BIT NOT NULL,
    [TrackOnDespatch] BIT NOT NULL,
    [MixedProduct] BIT NOT NULL,
    [STOCK_CODE] TEXT COLLATE NOCASE GENERATED ALWAYS AS ([StockCode]) VIRTUAL
);

CREATE TABLE [zGRNItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GRN_NUMBER] INT,
    [ITEM_NUMBER] INT,
    [ORDER_NUMBER] INT,
    [ORDER_ITEM] SMALLINT,
    [ACCOUNT_REF] TEXT COLLATE NOCASE,
    [SUPPLIER_GRN_NUMBER] TEXT COLLATE NOCASE,
    [STOCK_CODE] TEXT COLLATE NOCASE,
    [DESCRIPTION] TEXT COLLATE NOCASE,
    [DATE] DATETIME,
    [QTY_RECEIVED] REAL,
    [QTY_ON_ORDER] REAL,
    [RECORD_CREATE_DATE] DATETIME,
    [RECORD_MODIFY_DATE] DATETIME,
    [RECORD_DELETED] SMALLINT,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zInvoiceItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [InvoiceID] INTEGER,
    [StockID] INTEGER,
    [LineID] INTEGER,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [JobNumber] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [TextLine1] TEXT COLLATE NOCASE,
    [TextLine2] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [UnitPrice] NUMERIC,
    [DiscountAmount] NUMERIC,
    [DiscountPercentage] NUMERIC,
    [TaxCode] TEXT COLLATE NOCASE,
    [DeliveryDate] DATETIME,
    [FullNetAmount] NUMERIC,
    [NetValue] NUMERIC,
    [TaxValue] NUMERIC,
    [GrossValue] NUMERIC,
    [Deleted] BIT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zPOPItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT,
    [ItemNumber] SMALLINT,
    [JobNumber] TEXT COLLATE NOCASE,
    [ServiceFlag] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Comment1] TEXT COLLATE NOCASE,
    [Comment2] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [QtyOrder] REAL,
    [QtyAllocated] REAL,
    [QtyDelivered] REAL,
    [QtyDespatch] REAL,
    [DueDate] DATETIME,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [ProjectReference] TEXT COLLATE NOCASE,
    [ProjectName] TEXT COLLATE NOCASE,
    [CostCodeReference] TEXT COLLATE NOCASE,
    [QtyIssuedToProject] REAL,
    [QtyCommittedToProject] REAL,
    [QtyAllocatedToProject] REAL,
    [QtyInvoiced] NUMERIC NOT NULL
);

CREATE TABLE [zSOPItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [ItemNumber] SMALLINT,
    [JobNumber] TEXT COLLATE NOCASE,
    [ServiceFlag] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Comment1] TEXT COLLATE NOCASE,
    [Comment2] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [QtyOrder] REAL,
    [QtyAllocated] REAL,
    [QtyDelivered] REAL,
    [QtyDespatch] REAL,
    [QtyLastDespatch] REAL,
    [DeliveryDate] DATETIME,
    [DueDate] DATETIME,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [LineTotal] NUMERIC NOT NULL,
    [UnitSellingPrice] NUMERIC NOT NULL,
    [ExtOrderRef] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [zStock] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockCode] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [NominalCode] TEXT COLLATE NOCASE,
    [SupplierRef] TEXT COLLATE NOCASE,
    [SupplierPartNumber] TEXT COLLATE NOCASE,
    [Location] TEXT COLLATE NOCASE,
    [CommodityCode] TEXT COLLATE NOCASE,
    [SalesPrice] REAL,
    [WebDescription] TEXT COLLATE NOCASE,
    [WebDetails] TEXT COLLATE NOCASE,
    [WebCategory1] TEXT COLLATE NOCASE,
    [WebCategory2] TEXT COLLATE NOCASE,
    [WebCategory3] TEXT COLLATE NOCASE,
    [WebImageFile] TEXT COLLATE NOCASE,
    [WebPublish] SMALLINT,
    [WebSpecial] SMALLINT,
    [IntrastatCommodityCode] TEXT COLLATE NOCASE,
    [IntrastatImportDuty] TEXT COLLATE NOCASE,
    [IgnoreStockLevelFlag] SMALLINT,
    [DeptNumber] SMALLINT,
    [DeptName] TEXT COLLATE NOCASE,
    [TaxCode] TEXT COLLATE NOCASE,
    [AssemblyLevel] SMALLINT,
    [LinkLevel] SMALLINT,
    [StockCategory] SMALLINT,
    [StockCategoryName] TEXT COLLATE NOCASE,
    [StockTakeDate] DATETIME,
    [LastPurchasePrice] REAL,
    [LastDiscountPurchasePrice] REAL,
    [AverageCostPrice] REAL,
    [QtyInStock] REAL,
    [QtyOnOrder] REAL,
    [QtyAllocated] REAL,
    [QtyLastOrder] REAL,
    [QtyReorder] REAL,
    [QtyReorderLevel] REAL,
    [QtyLastStockTake] REAL,
    [QtyMakeup] REAL,
    [LastSaleDate] DATETIME,
    [LastPurchaseDate] DATETIME,
    [UnitWeight] REAL,
    [HasNoComponents] SMALLINT,
    [HasBom] TEXT COLLATE NOCASE,
    [Barcode] TEXT COLLATE NOCASE,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [ThisRecord] INTEGER NOT NULL,
    [Inactive] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [CountryOfOrigin] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMWarehouseBilling] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BatchReference] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Reference] TEXT COLLATE NOCASE,
    [InvoiceDate] DATETIME,
    [BillingCode] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [Quantity] NUMERIC,
    [Price] NUMERIC,
    [Posted] BIT,
    [PostedReference] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [POPItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT,
    [ItemNumber] SMALLINT,
    [JobNumber] TEXT COLLATE NOCASE,
    [ServiceFlag] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Comment1] TEXT COLLATE NOCASE,
    [Comment2] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [QtyOrder] REAL,
    [QtyAllocated] REAL,
    [QtyDelivered] REAL,
    [QtyDespatch] REAL,
    [DueDate] DATETIME,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [ProjectReference] TEXT COLLATE NOCASE,
    [ProjectName] TEXT COLLATE NOCASE,
    [CostCodeReference] TEXT COLLATE NOCASE,
    [QtyIssuedToProject] REAL,
    [QtyCommittedToProject] REAL,
    [QtyAllocatedToProject] REAL,
    [QtyInvoiced] NUMERIC NOT NULL
);

CREATE TABLE [BSMTraceableItemSetting] (
    [StockID] INTEGER NOT NULL PRIMARY KEY,
    [StockCode] TEXT COLLATE NOCASE,
    [LotTracked] BIT NOT NULL,
    [SerialTracked] BIT NOT NULL,
    [ExpiryDate] BIT NOT NULL,
    [TrackOnDespatch] BIT NOT NULL,
    [TrackOnReceipt] BIT NOT NULL,
    [MixedProduct] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [SerialRemoveStart] INT NOT NULL,
    [SerialRemoveEnd] INT NOT NULL,
    [SerialLength] INT NOT NULL,
    [WarrantyLength] INT NOT NULL,
    [SerialStartsWith] TEXT COLLATE NOCASE
);

-- Named and mapped as a table (read-only aggregate shape; nothing in the code writes it).
CREATE TABLE [BSMSOPAllocations] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Reference] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Allocated] REAL
);

-- Named and mapped as a table (read-only aggregate shape, read by StockBLL.CanIssueStock;
-- nothing in the code writes it).
CREATE TABLE [BSMPOPAllocations] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectReference] TEXT COLLATE NOCASE,
    [CostCodeReference] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Allocated] REAL
);

CREATE TABLE [StockAllocation] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockAllocationID] INTEGER NOT NULL,
    [ProjectID] INTEGER,
    [CostCodeID] INTEGER,
    [StockCode] TEXT COLLATE NOCASE,
    [Details] TEXT COLLATE NOCASE,
    [Reference] TEXT COLLATE NOCASE,
    [Date] DATETIME,
    [QtyAllocated] REAL NOT NULL,
    [QtyIssued] REAL NOT NULL,
    [CostPrice] NUMERIC,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMSOPItem] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] INT NOT NULL,
    [ItemNumber] SMALLINT,
    [JobNumber] TEXT COLLATE NOCASE,
    [ServiceFlag] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [Text] TEXT COLLATE NOCASE,
    [StockCode] TEXT COLLATE NOCASE,
    [Comment1] TEXT COLLATE NOCASE,
    [Comment2] TEXT COLLATE NOCASE,
    [UnitOfSale] TEXT COLLATE NOCASE,
    [QtyOrder] REAL,
    [QtyAllocated] REAL,
    [QtyDelivered] REAL,
    [QtyDespatch] REAL,
    [QtyLastDespatch] REAL,
    [DeliveryDate] DATETIME,
    [DueDate] DATETIME,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [LineTotal] NUMERIC NOT NULL,
    [UnitSellingPrice] NUMERIC NOT NULL,
    [ExtOrderRef] TEXT COLLATE NOCASE,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMSOPOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderStatusID] INT NOT NULL,
    [BSMWarehouseID] INT,
    [OrderNumber] INT NOT NULL,
    [OrderTypeCode] SMALLINT,
    [OrderOrQuote] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME,
    [DespatchDate] DATETIME,
    [AllocatedStatusCode] SMALLINT,
    [AllocatedStatus] TEXT COLLATE NOCASE,
    [DespatchStatusCode] SMALLINT,
    [DespatchStatus] TEXT COLLATE NOCASE,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CAddress1] TEXT COLLATE NOCASE,
    [CAddress2] TEXT COLLATE NOCASE,
    [CAddress3] TEXT COLLATE NOCASE,
    [CAddress4] TEXT COLLATE NOCASE,
    [CAddress5] TEXT COLLATE NOCASE,
    [DeliveryName] TEXT COLLATE NOCASE,
    [DeliveryAddress1] TEXT COLLATE NOCASE,
    [DeliveryAddress2] TEXT COLLATE NOCASE,
    [DeliveryAddress3] TEXT COLLATE NOCASE,
    [DeliveryAddress4] TEXT COLLATE NOCASE,
    [DeliveryAddress5] TEXT COLLATE NOCASE,
    [VatRegNumber] TEXT COLLATE NOCASE,
    [InvoiceNumber] TEXT COLLATE NOCASE,
    [InvoiceNumberNumeric] INT,
    [ContactName] TEXT COLLATE NOCASE,
    [TakenBy] TEXT COLLATE NOCASE,
    [CustomerOrderNumber] TEXT COLLATE NOCASE,
    [CustomerTelephone] TEXT COLLATE NOCASE,
    [Notes1] TEXT COLLATE NOCASE,
    [Notes2] TEXT COLLATE NOCASE,
    [Notes3] TEXT COLLATE NOCASE,
    [CustomerDiscountRate] REAL,
    [ItemsNet] REAL,
    [ItemsTax] REAL,
    [ItemsGross] REAL,
    [CourierNumber] SMALLINT,
    [CourierName] TEXT COLLATE NOCASE,
    [Consignment] TEXT COLLATE NOCASE,
    [CarriageNominalCode] TEXT COLLATE NOCASE,
    [CarriageTaxCode] TEXT COLLATE NOCASE,
    [CarriageDeptNumber] SMALLINT,
    [CarriageDeptName] TEXT COLLATE NOCASE,
    [CarriageNet] REAL,
    [CarriageTax] REAL,
    [CarriageGross] REAL,
    [InvoiceNet] REAL,
    [InvoiceTax] REAL,
    [InvoiceGross] REAL,
    [Currency] SMALLINT,
    [CurrencyType] SMALLINT,
    [Printed] TEXT COLLATE NOCASE,
    [PrintedCode] SMALLINT,
    [DunsNumber] TEXT COLLATE NOCASE,
    [ProjectID] INT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [StockDiscount] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [StockID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [DiscountCode] TEXT COLLATE NOCASE,
    [DiscountLevel] INT,
    [DiscountQuantity] NUMERIC NOT NULL,
    [DiscountRate] NUMERIC NOT NULL,
    [Deleted] BIT NOT NULL
);

CREATE TABLE [Customer] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [CAddress1] TEXT COLLATE NOCASE,
    [CAddress2] TEXT COLLATE NOCASE,
    [CAddress3] TEXT COLLATE NOCASE,
    [CAddress4] TEXT COLLATE NOCASE,
    [CAddress5] TEXT COLLATE NOCASE,
    [ContactName] TEXT COLLATE NOCASE,
    [CountryCode] TEXT COLLATE NOCASE,
    [EMail] TEXT COLLATE NOCASE,
    [Analysis1] TEXT COLLATE NOCASE,
    [Analysis2] TEXT COLLATE NOCASE,
    [Analysis3] TEXT COLLATE NOCASE,
    [AccountOnHold] SMALLINT,
    [DefaultTaxCode] TEXT COLLATE NOCASE,
    [PricingRef] TEXT COLLATE NOCASE,
    [DiscountRate] REAL,
    [DiscountType] SMALLINT,
    [CreatedDate] DATETIME,
    [ModifiedDate] DATETIME,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [Company] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CompanyID] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [Address1] TEXT COLLATE NOCASE,
    [Address2] TEXT COLLATE NOCASE,
    [Address3] TEXT COLLATE NOCASE,
    [Address4] TEXT COLLATE NOCASE,
    [Address5] TEXT COLLATE NOCASE,
    [StartMonth] SMALLINT,
    [FinancialYear] SMALLINT,
    [AllowNegativeStock] SMALLINT,
    [RecordCreatedDate] DATETIME,
    [RecordModifiedDate] DATETIME,
    [BaseCurrency] INT NOT NULL,
    [Telephone1] TEXT COLLATE NOCASE,
    [Telephone2] TEXT COLLATE NOCASE,
    [VatRegNumber] TEXT COLLATE NOCASE,
    [AllCustomers] BIT NOT NULL,
    [PriceListPrices] BIT NOT NULL,
    [SpecialPrices] BIT NOT NULL,
    [DiscountByUnitPrice] BIT NOT NULL,
    [Fax] TEXT COLLATE NOCASE,
    [CountryCode] TEXT COLLATE NOCASE,
    [SalesTerms] TEXT COLLATE NOCASE,
    [ValueDiscount] BIT NOT NULL,
    [SalesDisc1] NUMERIC,
    [SalesDisc2] NUMERIC,
    [SalesDisc3] NUMERIC,
    [SalesDisc4] NUMERIC,
    [SalesDisc5] NUMERIC,
    [SalesDisc6] NUMERIC,
    [SalesDisc7] NUMERIC,
    [SalesDisc8] NUMERIC,
    [SalesDisc9] NUMERIC,
    [SalesDisc10] NUMERIC,
    [SalesSold1] NUMERIC,
    [SalesSold2] NUMERIC,
    [SalesSold3] NUMERIC,
    [SalesSold4] NUMERIC,
    [SalesSold5] NUMERIC,
    [SalesSold6] NUMERIC,
    [SalesSold7] NUMERIC,
    [SalesSold8] NUMERIC,
    [SalesSold9] NUMERIC,
    [SalesSold10] NUMERIC,
    [email] TEXT COLLATE NOCASE,
    [www] TEXT COLLATE NOCASE
);

CREATE TABLE [User] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserName] TEXT COLLATE NOCASE,
    [PIN] TEXT COLLATE NOCASE,
    [Enabled] BIT NOT NULL,
    [Issue] BIT NOT NULL,
    [Receipt] BIT NOT NULL,
    [Despatch] BIT NOT NULL,
    [PurchaseOrder] BIT NOT NULL,
    [Delivery] BIT NOT NULL,
    [StockTake] BIT NOT NULL,
    [AdminUser] BIT NOT NULL,
    [SalesOrder] BIT NOT NULL,
    [PriceAdjust] BIT NOT NULL,
    [CreateInvoice] BIT NOT NULL,
    [CreateCreditNote] BIT NOT NULL,
    [StockIn] BIT NOT NULL,
    [StockOut] BIT NOT NULL,
    [Timesheet] BIT NOT NULL,
    [LayoutGroupID] INTEGER NOT NULL,
    [Email] TEXT COLLATE NOCASE,
    [EmailGRN] BIT NOT NULL,
    [EmailGDN] BIT NOT NULL,
    [HidePricing] BIT NOT NULL,
    [ViewBackOrders] BIT NOT NULL,
    [SalesRep] BIT NOT NULL,
    [SalesRepEditPrice] BIT NOT NULL
);

CREATE TABLE [BSMTraceableTransaction] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BSMTransactionID] INTEGER NOT NULL,
    [BSMTraceableItemID] INTEGER,
    [Quantity] NUMERIC NOT NULL,
    [LotNumber] TEXT COLLATE NOCASE,
    [SerialNumber] TEXT COLLATE NOCASE,
    [ExpiryDate] DATETIME,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [WebOrderLine] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderID] INTEGER NOT NULL,
    [StockCode] TEXT COLLATE NOCASE,
    [Description] TEXT COLLATE NOCASE,
    [Comment1] TEXT COLLATE NOCASE,
    [Comment2] TEXT COLLATE NOCASE,
    [Quantity] REAL NOT NULL
);

CREATE TABLE [WebOrder] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNumber] TEXT COLLATE NOCASE,
    [OrderDate] DATETIME NOT NULL,
    [RequestedDate] DATETIME NOT NULL,
    [AccountRef] TEXT COLLATE NOCASE,
    [DeliveryName] TEXT COLLATE NOCASE,
    [DeliveryAddress1] TEXT COLLATE NOCASE,
    [DeliveryAddress2] TEXT COLLATE NOCASE,
    [DeliveryAddress3] TEXT COLLATE NOCASE,
    [DeliveryAddress4] TEXT COLLATE NOCASE,
    [DeliveryAddress5] TEXT COLLATE NOCASE,
    [ContactName] TEXT COLLATE NOCASE,
    [TakenBy] TEXT COLLATE NOCASE,
    [CustomerOrderNumber] TEXT COLLATE NOCASE,
    [Notes1] TEXT COLLATE NOCASE,
    [Notes2] TEXT COLLATE NOCASE,
    [Notes3] TEXT COLLATE NOCASE,
    [OrderStatusID] SMALLINT NOT NULL,
    [Created] DATETIME NOT NULL
);

CREATE TABLE [CustomerTransactions] (
    [TRAN_NUMBER] INTEGER NOT NULL PRIMARY KEY,
    [TYPE] TEXT COLLATE NOCASE,
    [DATE] DATETIME,
    [ACCOUNT_REF] TEXT COLLATE NOCASE,
    [SALES_PURCHASE_REF] TEXT COLLATE NOCASE,
    [BANK_CODE] TEXT COLLATE NOCASE,
    [INV_REF] TEXT COLLATE NOCASE,
    [USER_NAME] TEXT COLLATE NOCASE,
    [DETAILS] TEXT COLLATE NOCASE,
    [DUE_DATE] DATETIME,
    [DISPUTED] SMALLINT,
    [NET_AMOUNT] REAL,
    [TAX_AMOUNT] REAL,
    [GROSS_AMOUNT] REAL,
    [BANK_AMOUNT] REAL,
    [AMOUNT_PAID] REAL,
    [CURRENCY] SMALLINT,
    [CURRENCY_TYPE] SMALLINT,
    [FOREIGN_RATE] REAL,
    [BANK_FLAG] TEXT COLLATE NOCASE,
    [HEADER_NUMBER] INT,
    [DATE_ENTERED] DATETIME,
    [RECORD_MODIFY_DATE] DATETIME
);

CREATE TABLE [Nominal] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccountRef] TEXT COLLATE NOCASE,
    [Name] TEXT COLLATE NOCASE,
    [DeleteRecord] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [TaxCode] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TaxCode] TEXT COLLATE NOCASE,
    [TaxCodeID] SMALLINT,
    [Description] TEXT COLLATE NOCASE,
    [TaxRate] REAL,
    [VatInclude] SMALLINT,
    [EuroSales] SMALLINT,
    [EuroPurchase] SMALLINT,
    [RelatedCode] SMALLINT,
    [RelatedRate] REAL,
    [ISReversedCharge] SMALLINT,
    [Deleted] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE
);

CREATE TABLE [BSMSetting] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [HandHeldCulture] TEXT COLLATE NOCASE,
    [HandHeldTimeZone] TEXT COLLATE NOCASE,
    [HideNonStock] BIT NOT NULL,
    [ScannerVersion] TEXT COLLATE NOCASE,
    [OnlyAllowAllocatedQuantityForPick] BIT NOT NULL,
    [ConfirmPickItem] BIT NOT NULL,
    [LastMineDateTime] DATETIME,
    [LastMineError] TEXT COLLATE NOCASE,
    [HoldStockFromPosting] BIT NOT NULL,
    [NextBarcodeNumber] TEXT COLLATE NOCASE,
    [PrintDespatchDocketsAutomatically] BIT NOT NULL,
    [DespatchPrinter] TEXT COLLATE NOCASE,
    [DespatchLayoutPath] TEXT COLLATE NOCASE,
    [DisplaySyncErrorOnHandHeld] BIT NOT NULL,
    [OSVersion] UNIQUEIDENTIFIER,
    [HandHeldCultureID] INT,
    [UseSageBarcodes] BIT NOT NULL,
    [DesktopVersion] TEXT COLLATE NOCASE,
    [MobileInstallationFiles] BLOB,
    [MobileAutoUpdateVersion] TEXT COLLATE NOCASE,
    [MobileAutoUpdateInstallationFiles] BLOB,
    [ConfirmDespatchItemsWithScan] BIT NOT NULL,
    [SalesOrderMenuOption] INT NOT NULL,
    [CaptureLotNumberOption] INT NOT NULL,
    [DesktopInstallationFile] BLOB,
    [HoldDespatchPosting] BIT NOT NULL,
    [LimitPOItemToSupplier] BIT NOT NULL,
    [ConfirmBOMComponentsWithScan] BIT NOT NULL,
    [CheckForGS1Barcode] BIT NOT NULL,
    [DPDIntegration] BIT NOT NULL,
    [DPDDirectory] TEXT COLLATE NOCASE,
    [DPDAccountNumber] TEXT COLLATE NOCASE,
    [EnableEPOS] BIT NOT NULL,
    [HoldCashPosting] BIT NOT NULL,
    [SummariesEPOSTotals] BIT NOT NULL,
    [EndOfDayPosting] BIT NOT NULL,
    [LastEPOSSyncDate] DATETIME,
    [TraceableStock] BIT NOT NULL,
    [HideInactiveStock] BIT NOT NULL,
    [DPDRequestOption] INT NOT NULL,
    [AutoPrintDespatchDockets] BIT NOT NULL,
    [ProjectCosting] BIT NOT NULL,
    [LogOffAfterEachTransaction] BIT NOT NULL,
    [FillTerminalScreen] BIT NOT NULL,
    [NonactiveTimeoutInMinutes] INT NOT NULL,
    [DiscountRequiresAdmin] BIT NOT NULL,
    [PrintGS1Ean128] BIT NOT NULL,
    [GS1CompanyPrefix] TEXT COLLATE NOCASE,
    [NextGS1Barcode] INT NOT NULL,
    [NextGS1Sequence] TEXT COLLATE NOCASE,
    [WebAccess] BIT NOT NULL,
    [PalletLocations] BIT NOT NULL,
    [Locations] BIT NOT NULL,
    [TraceDateCheck] BIT NOT NULL,
    [DPDOutputRef] INT NOT NULL,
    [MultiProductLocation] BIT NOT NULL,
    [CompanyID] TEXT COLLATE NOCASE,
    [OverReceiptPO] BIT NOT NULL,
    [ScanByCodeFirst] BIT NOT NULL,
    [UpdateDespatchIDToInvoice] BIT NOT NULL,
    [NextSerialNumber] INT,
    [NextSerialPrefix] TEXT COLLATE NOCASE,
    [AutoAllocateWebOrder] BIT NOT NULL,
    [UseDraradorLocation] BIT NOT NULL,
    [DisplayAllItemsOnDespatch] BIT NOT NULL,
    [DeliveryThreshold] NUMERIC NOT NULL,
    [DeliveryNominal] TEXT COLLATE NOCASE,
    [DeliveryTaxCode] TEXT COLLATE NOCASE,
    [DeliveryCharge] NUMERIC NOT NULL,
    [ApplyDeliveryChargeOrders] BIT NOT NULL,
    [ApplyDeliveryChargeInvoices] BIT NOT NULL
);

-- ------------------------------------------------------------------------------------------------
-- Tables that given raw SQL reads outside the model.
-- ------------------------------------------------------------------------------------------------
-- Sage's sales order line table, read by SOPOrderBLL.GetItems ([dbo].[SOP_ITEM]: ORDER_NUMBER,
-- STOCK_CODE, DESCRIPTION, QTY_ORDER) and SOPOrderBLL.GetSOPOrderTraceableLinesAsync (SOP_ITEM:
-- ID, SOP_ID, STOCKID, LineType, LotTracked, SerialTracked, ExpiryDate, QtyOrder).  The two
-- queries name the ordered quantity differently (QTY_ORDER, QtyOrder), so both columns exist.
-- ExpiryDate is the line's expiry date (OrderTraceableLine.ExpiryDate, which receives it, is a date).
-- STOCK, the other table they read, is the Stock table above (table names are case-insensitive).
CREATE TABLE [SOP_ITEM] (
    [ID] INTEGER PRIMARY KEY,
    [SOP_ID] INTEGER,
    [ORDER_NUMBER] INT,
    [STOCKID] INTEGER,
    [STOCK_CODE] TEXT COLLATE NOCASE,
    [DESCRIPTION] TEXT COLLATE NOCASE,
    [QTY_ORDER] REAL,
    [QtyOrder] REAL,
    [LineType] SMALLINT,
    [LotTracked] BIT,
    [SerialTracked] BIT,
    [ExpiryDate] DATETIME
);

-- ------------------------------------------------------------------------------------------------
-- Views of the model (33).  Plain SQLite: no SQL Server functions, so they work on any
-- connection (sqlite3 included).  Each lists exactly the columns of its entity class.
-- ------------------------------------------------------------------------------------------------
-- Audit log rows with the user name; OldValue, EPOSUserId and CompanyID are left out.
CREATE VIEW [BSMAuditLogVw] AS
SELECT
    A.[AuditLogId] AS [AuditLogId],
    A.[LogDate] AS [LogDate],
    A.[Activity] AS [Activity],
    A.[TableName] AS [TableName],
    A.[NewValue] AS [NewValue],
    U.[UserName] AS [UserName]
FROM [AuditLog] A
LEFT JOIN [User] U ON U.[ID] = A.[UserId];

-- Live sales orders with at least one back-ordered line (ordered more than allocated + despatched +
-- delivered, the test SOPItemBLL.GeBackOrderLinesByStockCode uses); header from SOPOrder, Analysis from Customer.
CREATE VIEW [BSMBackOrdersVw] AS
SELECT
    O.[ID] AS [ID],
    O.[OrderNumber] AS [OrderNumber],
    O.[AccountRef] AS [AccountRef],
    O.[OrderDate] AS [OrderDate],
    O.[AllocatedStatusCode] AS [AllocatedStatusCode],
    O.[AllocatedStatus] AS [AllocatedStatus],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0) AS [NoOfLines],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) > IFNULL(I.[QtyAllocated], 0) + IFNULL(I.[QtyDespatch], 0) + IFNULL(I.[QtyDelivered], 0)) AS [LinesNotFullyAllocated],
    O.[DeliveryName] AS [DeliveryName],
    O.[DeliveryAddress1] AS [DeliveryAddress1],
    O.[DeliveryAddress2] AS [DeliveryAddress2],
    O.[DeliveryAddress3] AS [DeliveryAddress3],
    O.[DeliveryAddress4] AS [DeliveryAddress4],
    O.[DeliveryAddress5] AS [DeliveryAddress5],
    O.[VatRegNumber] AS [VatRegNumber],
    O.[InvoiceNumber] AS [InvoiceNumber],
    O.[InvoiceNumberNumeric] AS [InvoiceNumberNumeric],
    O.[ContactName] AS [ContactName],
    O.[TakenBy] AS [TakenBy],
    O.[CustomerOrderNumber] AS [CustomerOrderNumber],
    O.[CustomerTelephone] AS [CustomerTelephone],
    O.[Notes1] AS [Notes1],
    O.[Notes2] AS [Notes2],
    O.[Notes3] AS [Notes3],
    O.[CustomerDiscountRate] AS [CustomerDiscountRate],
    O.[ItemsNet] AS [ItemsNet],
    O.[ItemsTax] AS [ItemsTax],
    O.[ItemsGross] AS [ItemsGross],
    O.[InvoiceNet] AS [InvoiceNet],
    O.[InvoiceTax] AS [InvoiceTax],
    O.[InvoiceGross] AS [InvoiceGross],
    O.[Name] AS [Name],
    O.[Address1] AS [Address1],
    O.[Address2] AS [Address2],
    O.[Address3] AS [Address3],
    O.[Address4] AS [Address4],
    O.[Address5] AS [Address5],
    EXISTS (SELECT 1 FROM [SOPItem] I JOIN [BSMTraceableItemSetting] TS ON TS.[StockCode] = I.[StockCode] WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND (TS.[LotTracked] = 1 OR TS.[SerialTracked] = 1)) AS [Tracked],
    EXISTS (SELECT 1 FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0 AND IFNULL(I.[QtyAllocated], 0) < IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0)) AS [RequiresAttention],
    C.[Analysis1] AS [Analysis1],
    C.[Analysis2] AS [Analysis2],
    C.[Analysis3] AS [Analysis3],
    O.[CreatedDate] AS [OrderCreated],
    O.[ModifiedDate] AS [OrderModified],
    CAST((julianday('now', 'localtime') - julianday(IFNULL(O.[ModifiedDate], O.[CreatedDate]))) * 1440 AS INTEGER) AS [AlteredMinutes],
    CAST(julianday('now', 'localtime') - julianday(IFNULL(O.[ModifiedDate], O.[CreatedDate])) AS INTEGER) AS [LastAltered]
FROM [SOPOrder] O
LEFT JOIN [Customer] C ON C.[AccountRef] = O.[AccountRef] AND C.[Deleted] = 0
WHERE O.[Deleted] = 0 AND EXISTS (SELECT 1 FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) > IFNULL(I.[QtyAllocated], 0) + IFNULL(I.[QtyDespatch], 0) + IFNULL(I.[QtyDelivered], 0));

-- Order locks with the user name and the lock type text.
CREATE VIEW [BSMLockVw] AS
SELECT
    L.[ID] AS [ID],
    L.[LockTypeID] AS [LockTypeID],
    L.[OrderNumber] AS [OrderNumber],
    U.[UserName] AS [UserName],
    LT.[LockType] AS [LockType],
    L.[CreatedDate] AS [CreatedDate]
FROM [BSMLock] L
LEFT JOIN [User] U ON U.[ID] = L.[UserID]
LEFT JOIN [BSMLockType] LT ON LT.[ID] = L.[LockTypeID];

-- Live mobile devices with the user name.
CREATE VIEW [BSMMobileDeviceVw] AS
SELECT
    D.[ID] AS [ID],
    D.[DeviceID] AS [DeviceID],
    D.[LastLoginDate] AS [LastLoginDate],
    U.[UserName] AS [UserName]
FROM [BSMMobileDevice] D
LEFT JOIN [User] U ON U.[ID] = D.[UserID]
WHERE D.[Deleted] = 0;

-- Live stock items not yet counted in the open stock take (no live, unposted Stock_Count (TranTypeID 1)
-- transaction for the item), for the count sheet; Quantity, the counted quantity, is therefore empty.
CREATE VIEW [BSMNonCountedStockTakeVw] AS
SELECT
    S.[ID] AS [StockID],
    S.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    S.[SalesPrice] AS [SalesPrice],
    S.[DeptName] AS [DeptName],
    S.[DeptNumber] AS [DeptNumber],
    S.[TaxCode] AS [TaxCode],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[QtyInStock] AS [QtyInStock],
    S.[StockTakeDate] AS [LastStockTakeDate],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[Inactive] AS [Inactive],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[Barcode] AS [Barcode],
    S.[CommodityCode] AS [CommodityCode],
    S.[HasBom] AS [HasBom],
    S.[HasNoComponents] AS [HasNoComponents],
    S.[WebDetails] AS [WebDetails],
    S.[WebDescription] AS [WebDescription],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    CAST(NULL AS NUMERIC) AS [Quantity]
FROM [Stock] S
WHERE S.[Deleted] = 0 AND NOT EXISTS (SELECT 1 FROM [BSMTransaction] T WHERE T.[StockID] = S.[ID] AND T.[TranTypeID] = 1 AND T.[Deleted] = 0 AND T.[Posted] = 0);

-- BSMOpenSalesOrdersVw plus NoOfLinesForPick: live lines whose allocated quantity is not yet all picked
-- (live, undespatched picks).
CREATE VIEW [BSMOpenPickableSalesOrdersVw] AS
SELECT
    O.[ID] AS [ID],
    O.[OrderNumber] AS [OrderNumber],
    O.[AccountRef] AS [AccountRef],
    O.[OrderDate] AS [OrderDate],
    O.[DespatchStatusCode] AS [DespatchStatusCode],
    O.[DeliveryName] AS [DeliveryName],
    O.[DeliveryAddress1] AS [DeliveryAddress1],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0) AS [NoOfLines],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyAllocated], 0) > (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0)) AS [NoOfLinesForPick],
    O.[TakenBy] AS [TakenBy],
    O.[Name] AS [Name],
    C.[Analysis1] AS [Analysis1],
    C.[Analysis2] AS [Analysis2],
    C.[Analysis3] AS [Analysis3],
    O.[CreatedDate] AS [OrderCreated],
    O.[ModifiedDate] AS [OrderModified]
FROM [SOPOrder] O
LEFT JOIN [Customer] C ON C.[AccountRef] = O.[AccountRef] AND C.[Deleted] = 0
WHERE O.[Deleted] = 0;

-- Pallets (one row per BSMWarehousePallet, booked in and out by PalletBLL) with the stock item, and
-- the warehouse, rack code and bin the pallet stands in (its live BSMWarehouseBinStock row).
CREATE VIEW [BSMPalletHistoryVw] AS
SELECT
    PL.[ID] AS [ID],
    PL.[StockID] AS [StockID],
    PL.[StockCode] AS [StockCode],
    PL.[LotNumber] AS [LotNumber],
    PL.[ContentBarcode] AS [ContentBarcode],
    PL.[ExpDate] AS [ExpDate],
    PL.[Quantity] AS [Quantity],
    PL.[DateCreated] AS [DateCreated],
    PL.[Deleted] AS [Deleted],
    PL.[DateIn] AS [DateIn],
    PL.[DateOut] AS [DateOut],
    PL.[UniqueID] AS [UniqueID],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    S.[CommodityCode] AS [CommodityCode],
    S.[SalesPrice] AS [SalesPrice],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebImageFile] AS [WebImageFile],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[IgnoreStockLevelFlag] AS [IgnoreStockLevelFlag],
    S.[DeptNumber] AS [DeptNumber],
    S.[DeptName] AS [DeptName],
    S.[TaxCode] AS [TaxCode],
    S.[AssemblyLevel] AS [AssemblyLevel],
    S.[LinkLevel] AS [LinkLevel],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[StockTakeDate] AS [StockTakeDate],
    S.[LastPurchasePrice] AS [LastPurchasePrice],
    S.[LastDiscountPurchasePrice] AS [LastDiscountPurchasePrice],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[QtyInStock] AS [QtyInStock],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[QtyReorder] AS [QtyReorder],
    S.[QtyReorderLevel] AS [QtyReorderLevel],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyMakeup] AS [QtyMakeup],
    S.[LastSaleDate] AS [LastSaleDate],
    S.[LastPurchaseDate] AS [LastPurchaseDate],
    S.[UnitWeight] AS [UnitWeight],
    S.[HasNoComponents] AS [HasNoComponents],
    S.[HasBom] AS [HasBom],
    S.[Barcode] AS [Barcode],
    S.[CreatedDate] AS [CreatedDate],
    S.[ModifiedDate] AS [ModifiedDate],
    S.[ThisRecord] AS [ThisRecord],
    S.[Inactive] AS [Inactive],
    W.[Warehouse] AS [Warehouse],
    R.[Code] AS [Code],
    B.[BinLocationName] AS [BinLocationName]
FROM [BSMWarehousePallet] PL
JOIN [Stock] S ON S.[ID] = PL.[StockID]
LEFT JOIN [BSMWarehouseBinStock] BS ON BS.[BSMPalletID] = PL.[ID] AND BS.[Deleted] = 0
LEFT JOIN [BSMWarehouseBin] B ON B.[ID] = BS.[BSMWarehouseBinID]
LEFT JOIN [BSMWarehouseRack] R ON R.[ID] = B.[BSMWarehouseRackID]
LEFT JOIN [BSMWarehouse] W ON W.[ID] = R.[BSMWarehouseID];

-- All picks with the user name and the stock description.
CREATE VIEW [BSMPickHistoryVw] AS
SELECT
    P.[ID] AS [ID],
    P.[UserID] AS [UserID],
    P.[OrderNumber] AS [OrderNumber],
    P.[ItemNumber] AS [ItemNumber],
    P.[StockCode] AS [StockCode],
    P.[QtyPicked] AS [QtyPicked],
    U.[UserName] AS [UserName],
    P.[Despatched] AS [Despatched],
    P.[BatchReference] AS [BatchReference],
    P.[CreatedDate] AS [CreatedDate],
    (SELECT S.[Description] FROM [Stock] S WHERE S.[StockCode] = P.[StockCode] AND S.[Deleted] = 0 LIMIT 1) AS [Description]
FROM [BSMPick] P
LEFT JOIN [User] U ON U.[ID] = P.[UserID];

-- Live shifts with their project, cost code and resource; UserID from the shift's transactions.
CREATE VIEW [BSMShiftVw] AS
SELECT
    SH.[ID] AS [ID],
    SH.[ProjectID] AS [ProjectID],
    SH.[ProjectCostCodeID] AS [ProjectCostCodeID],
    SH.[ProjectResourceID] AS [ProjectResourceID],
    SH.[ProjectResourceRate] AS [ProjectResourceRate],
    SH.[StartDateTime] AS [StartDateTime],
    SH.[EndDateTime] AS [EndDateTime],
    SH.[Notes] AS [Notes],
    SH.[Posted] AS [Posted],
    SH.[LastUpdated] AS [LastUpdated],
    SH.[ProjectReference] AS [ProjectReference],
    P.[Name] AS [ProjectName],
    P.[Description] AS [ProjectDescription],
    P.[StartDate] AS [ProjectStartDate],
    P.[EndDate] AS [ProjectEndDate],
    P.[CustomerRef] AS [ProjectCustomerRef],
    P.[OrderNumber] AS [ProjectOrderNumber],
    P.[Analysis1] AS [ProjectAnalysis1],
    P.[Analysis2] AS [ProjectAnalysis2],
    P.[Analysis3] AS [ProjectAnalysis3],
    P.[Address1] AS [ProjectAddress1],
    P.[Address2] AS [ProjectAddress2],
    P.[Address3] AS [ProjectAddress3],
    P.[Address4] AS [ProjectAddress4],
    P.[Address5] AS [ProjectAddress5],
    SH.[ProjectCostCodeReference] AS [ProjectCostCodeReference],
    PC.[Description] AS [ProjectCostCodeDescription],
    SH.[ProjectResourceReference] AS [ProjectResourceReference],
    PR.[Name] AS [ProjectResourceName],
    PR.[Unit] AS [ProjectResourceUnit],
    PR.[DefaultCostCode] AS [ProjectResourceDefaultCostCode],
    PR.[Rate] AS [CurrentRate],
    (SELECT MAX(T.[UserID]) FROM [BSMTransaction] T WHERE T.[BSMShiftID] = SH.[ID]) AS [UserID]
FROM [BSMShift] SH
LEFT JOIN [Project] P ON P.[ID] = SH.[ProjectID]
LEFT JOIN [ProjectCostCode] PC ON PC.[ID] = SH.[ProjectCostCodeID]
LEFT JOIN [ProjectResource] PR ON PR.[ID] = SH.[ProjectResourceID]
WHERE SH.[Deleted] = 0;

-- Traceable items (lots/serials) with their stock item; DaysRemaining = whole days from today to ExpiryDate (0 without one).
CREATE VIEW [BSMTraceableStockLevelVw] AS
SELECT
    TI.[StockCode] AS [StockCode],
    TI.[Quantity] AS [Quantity],
    TI.[LotNumber] AS [LotNumber],
    TI.[SerialNumber] AS [SerialNumber],
    TI.[ExpiryDate] AS [ExpiryDate],
    TI.[ID] AS [ID],
    TI.[StockID] AS [StockID],
    S.[Description] AS [Description],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    TI.[Deleted] AS [Deleted],
    IFNULL(CAST(julianday(date(TI.[ExpiryDate])) - julianday(date('now', 'localtime')) AS INTEGER), 0) AS [DaysRemaining],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[SalesPrice] AS [SalesPrice],
    S.[DeptName] AS [DeptName],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebPublish] AS [WebPublish]
FROM [BSMTraceableItem] TI
JOIN [Stock] S ON S.[ID] = TI.[StockID];

-- Traceable transaction rows (lot/serial per transaction) with their transaction and its lookups, as
-- BSMTransactionVw; SalesTotal = Quantity x the transaction's UnitSellingPrice.
CREATE VIEW [BSMTraceableTransactionVw] AS
SELECT
    TT.[ID] AS [ID],
    TT.[BSMTraceableItemID] AS [BSMTraceableItemID],
    T.[ID] AS [TransactionID],
    T.[BatchReference] AS [BatchReference],
    T.[UserID] AS [UserID],
    T.[TranTypeID] AS [TranTypeID],
    T.[CustomerID] AS [CustomerID],
    T.[SupplierID] AS [SupplierID],
    T.[ProjectID] AS [ProjectID],
    T.[StockID] AS [StockID],
    T.[SalesOrderID] AS [SalesOrderID],
    T.[SalesOrderItemID] AS [SalesOrderItemID],
    T.[PurchaseOrderID] AS [PurchaseOrderID],
    T.[PurchaseOrderItemID] AS [PurchaseOrderItemID],
    T.[SalesOrderNumber] AS [SalesOrderNumber],
    T.[PurchaseOrderNumber] AS [PurchaseOrderNumber],
    T.[TranDate] AS [TranDate],
    TT.[Quantity] AS [Quantity],
    TT.[LotNumber] AS [LotNumber],
    TT.[SerialNumber] AS [SerialNumber],
    TT.[ExpiryDate] AS [ExpiryDate],
    T.[Location] AS [Location],
    T.[NewLocation] AS [NewLocation],
    T.[RecordedStockLevel] AS [RecordedStockLevel],
    T.[Notes] AS [Notes],
    T.[OldPrice] AS [OldPrice],
    T.[NewPrice] AS [NewPrice],
    T.[StockOverRide] AS [StockOverRide],
    T.[HasError] AS [HasError],
    T.[Confirmed] AS [Confirmed],
    T.[Posted] AS [Posted],
    T.[Deleted] AS [Deleted],
    T.[ErrorText] AS [ErrorText],
    T.[PostedReference] AS [PostedReference],
    T.[MiningStatus] AS [MiningStatus],
    T.[DatePosted] AS [DatePosted],
    T.[PostPending] AS [PostPending],
    TY.[Description] AS [TransTypeDecription],
    U.[UserName] AS [UserName],
    T.[ProjectReference] AS [ProjectReference],
    P.[Name] AS [ProjectName],
    P.[Description] AS [ProjectDescription],
    T.[SupplierCode] AS [SupplierCode],
    SU.[Name] AS [SupplierName],
    T.[StockCode] AS [StockCode],
    IFNULL(T.[StockDescription], S.[Description]) AS [StockDescription],
    S.[UnitOfSale] AS [StockUnitOfSale],
    T.[CustomerCode] AS [CustomerCode],
    C.[Name] AS [CustomerName],
    T.[CustomerDeliveryAddressID] AS [CustomerDeliveryAddressID],
    CD.[Name] AS [DeliveryName],
    CD.[Address1] AS [DeliveryAddress1],
    CD.[Address2] AS [DeliveryAddress2],
    CD.[Address3] AS [DeliveryAddress3],
    CD.[Address4] AS [DeliveryAddress4],
    CD.[Address5] AS [DeliveryAddress5],
    C.[Address1] AS [CustomerAddress1],
    C.[Address2] AS [CustomerAddress2],
    C.[Address3] AS [CustomerAddress3],
    C.[Address4] AS [CustomerAddress4],
    C.[Address5] AS [CustomerAddress5],
    C.[CAddress1] AS [CAddress1],
    C.[CAddress2] AS [CAddress2],
    C.[CAddress3] AS [CAddress3],
    C.[CAddress4] AS [CAddress4],
    C.[CAddress5] AS [CAddress5],
    C.[ContactName] AS [ContactName],
    T.[ProjectCostCode] AS [ProjectCostCode],
    T.[ItemNumber] AS [ItemNumber],
    T.[Reference] AS [Reference],
    T.[PostToSage] AS [PostToSage],
    T.[DespatchSalesOrder] AS [DespatchSalesOrder],
    T.[SageDate] AS [SageDate],
    T.[LastUpdated] AS [LastUpdated],
    T.[CreatedDate] AS [CreatedDate],
    T.[CreatedDate] AS [CreatedTime],
    T.[UnitSellingPrice] AS [UnitSellingPrice],
    TT.[Quantity] * T.[UnitSellingPrice] AS [SalesTotal],
    S.[UnitOfSale] AS [UnitOfSale]
FROM [BSMTraceableTransaction] TT
JOIN [BSMTransaction] T ON T.[ID] = TT.[BSMTransactionID]
LEFT JOIN [TranType] TY ON TY.[ID] = T.[TranTypeID]
LEFT JOIN [User] U ON U.[ID] = T.[UserID]
LEFT JOIN [Project] P ON P.[ID] = T.[ProjectID]
LEFT JOIN [Supplier] SU ON SU.[ID] = T.[SupplierID]
LEFT JOIN [Stock] S ON S.[ID] = T.[StockID]
LEFT JOIN [Customer] C ON C.[ID] = T.[CustomerID]
LEFT JOIN [CustomerDeliveryAddress] CD ON CD.[ID] = T.[CustomerDeliveryAddressID]
LEFT JOIN [ProjectCostCode] PC ON PC.[ID] = T.[ProjectCostCodeID]
LEFT JOIN [ProjectResource] PR ON PR.[ID] = T.[ProjectResourceID];

-- Warehouse bins without CompanyID.
CREATE VIEW [BSMWarehouseBinVw] AS
SELECT
    B.[ID] AS [ID],
    B.[BSMWarehouseRackID] AS [BSMWarehouseRackID],
    B.[BinLocationName] AS [BinLocationName],
    B.[BinLevel] AS [BinLevel],
    B.[BinSpace] AS [BinSpace],
    B.[BinColumn] AS [BinColumn],
    B.[ColumnCode] AS [ColumnCode],
    B.[Deleted] AS [Deleted],
    B.[ScanCode] AS [ScanCode]
FROM [BSMWarehouseBin] B;

-- Live bin stock rows with their bin, stock item and pallet.
CREATE VIEW [BSMWarehouseLevelStockVw] AS
SELECT
    BS.[ID] AS [WarehouseBinStockID],
    B.[ID] AS [WarehouseBinID],
    BS.[StockID] AS [StockID],
    BS.[BSMPalletID] AS [PalletID],
    B.[BinLocationName] AS [BinLocationName],
    B.[ColumnCode] AS [ColumnCode],
    B.[BinLevel] AS [BinLevel],
    B.[BinSpace] AS [BinSpace],
    BS.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    BS.[Quantity] AS [Quantity],
    BS.[Deleted] AS [Deleted],
    PL.[UniqueID] AS [UniqueID]
FROM [BSMWarehouseBinStock] BS
JOIN [BSMWarehouseBin] B ON B.[ID] = BS.[BSMWarehouseBinID]
LEFT JOIN [Stock] S ON S.[ID] = BS.[StockID]
LEFT JOIN [BSMWarehousePallet] PL ON PL.[ID] = BS.[BSMPalletID]
WHERE BS.[Deleted] = 0;

-- Live bin stock with bin, rack, warehouse, pallet and stock item.
CREATE VIEW [BSMWarehouseStockVw] AS
SELECT
    BS.[ID] AS [BSMWarehouseBinStockID],
    W.[ID] AS [BSMWarehouseID],
    W.[Warehouse] AS [Warehouse],
    R.[ID] AS [BSMWarehouseRackID],
    B.[ID] AS [BSMWarehouseBinID],
    R.[Code] AS [Code],
    R.[Columns] AS [Columns],
    B.[BinLocationName] AS [BinLocationName],
    B.[BinLevel] AS [BinLevel],
    B.[BinSpace] AS [BinSpace],
    B.[BinColumn] AS [BinColumn],
    B.[ColumnCode] AS [ColumnCode],
    B.[ScanCode] AS [ScanCode],
    BS.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    PL.[UniqueID] AS [UniqueID],
    PL.[LotNumber] AS [LotNumber],
    PL.[ContentBarcode] AS [ContentBarcode],
    PL.[ExpDate] AS [ExpDate],
    PL.[DateCreated] AS [DateCreated],
    BS.[Quantity] AS [Quantity],
    PL.[Quantity] AS [PalletQuantity],
    PL.[DateIn] AS [PalletReceived],
    BS.[StockID] AS [StockID],
    S.[SupplierPartNumber] AS [PartNumber],
    S.[SupplierRef] AS [SupplierRef],
    S.[CommodityCode] AS [CommodityCode],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebDetails] AS [WebDetails],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[AssemblyLevel] AS [AssemblyLevel],
    S.[Barcode] AS [Barcode],
    S.[DeptName] AS [DeptName],
    S.[DeptNumber] AS [DeptNumber],
    S.[Location] AS [Location],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[UnitWeight] AS [UnitWeight]
FROM [BSMWarehouseBinStock] BS
JOIN [BSMWarehouseBin] B ON B.[ID] = BS.[BSMWarehouseBinID]
JOIN [BSMWarehouseRack] R ON R.[ID] = B.[BSMWarehouseRackID]
JOIN [BSMWarehouse] W ON W.[ID] = R.[BSMWarehouseID]
LEFT JOIN [BSMWarehousePallet] PL ON PL.[ID] = BS.[BSMPalletID]
LEFT JOIN [Stock] S ON S.[ID] = BS.[StockID]
WHERE BS.[Deleted] = 0;

-- Live purchase order lines still outstanding (ordered > delivered) with order, stock, tracking flags,
-- project/cost code IDs (0 when none), QuantityReceived = unposted goods-in (Received_PO, TranTypeID 13)
-- for the line, and LineCount = the ordered quantity (StockBLL sums LineCount - QtyDelivered as on-order).
CREATE VIEW [BSMOutstandingPODetailsVw] AS
SELECT
    PI.[ID] AS [POPItemID],
    PO.[ID] AS [POPOrderID],
    PI.[OrderNumber] AS [OrderNumber],
    PO.[OrderDate] AS [OrderDate],
    PI.[StockCode] AS [StockCode],
    PI.[Description] AS [Description],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    PI.[QtyOrder] AS [QtyOrder],
    PI.[QtyAllocated] AS [QtyAllocated],
    PI.[QtyDelivered] AS [QtyDelivered],
    PI.[QtyDespatch] AS [QtyDespatch],
    S.[ID] AS [StockID],
    S.[Location] AS [Location],
    CAST(PI.[QtyOrder] AS INTEGER) AS [LineCount],
    PI.[ItemNumber] AS [ItemNumber],
    IFNULL(PI.[QtyOrder], 0) - IFNULL(PI.[QtyDelivered], 0) AS [QtyOutstanding],
    IFNULL(TS.[LotTracked], 0) AS [LotTracked],
    IFNULL(TS.[SerialTracked], 0) AS [SerialTracked],
    IFNULL(TS.[ExpiryDate], 0) AS [ExpiryDate],
    IFNULL(TS.[TrackOnDespatch], 0) AS [TrackOnDespatch],
    IFNULL(TS.[TrackOnReceipt], 0) AS [TrackOnReceipt],
    PI.[ProjectReference] AS [ProjectReference],
    PI.[CostCodeReference] AS [CostCodeReference],
    IFNULL((SELECT SUM(T.[Quantity]) FROM [BSMTransaction] T WHERE T.[PurchaseOrderItemID] = PI.[ID] AND T.[TranTypeID] = 13 AND T.[Deleted] = 0 AND T.[Posted] = 0), 0.0) AS [QuantityReceived],
    IFNULL(P.[ID], 0) AS [ProjectID],
    IFNULL(PC.[ID], 0) AS [CostCodeID]
FROM [POPItem] PI
JOIN [POPOrder] PO ON PO.[OrderNumber] = PI.[OrderNumber]
JOIN [Stock] S ON S.[StockCode] = PI.[StockCode]
LEFT JOIN [BSMTraceableItemSetting] TS ON TS.[StockID] = S.[ID]
LEFT JOIN [Project] P ON P.[Reference] = PI.[ProjectReference]
LEFT JOIN [ProjectCostCode] PC ON PC.[Reference] = PI.[CostCodeReference]
WHERE PI.[Deleted] = 0 AND PO.[Deleted] = 0 AND IFNULL(PI.[QtyOrder], 0) - IFNULL(PI.[QtyDelivered], 0) > 0;

-- Live picks with their sales order line (OrderNumber + ItemNumber) and order header, the user name and the
-- stock ID; QuantiyToDespatch is a placeholder (0) that the BLL fills in.
CREATE VIEW [BSMPickVw] AS
SELECT
    P.[ID] AS [ID],
    P.[UserID] AS [UserID],
    O.[ID] AS [SOPOrderID],
    I.[ID] AS [SOPItemID],
    P.[OrderNumber] AS [OrderNumber],
    P.[ItemNumber] AS [ItemNumber],
    P.[StockCode] AS [StockCode],
    I.[Description] AS [Description],
    I.[QtyOrder] AS [QtyOrder],
    I.[QtyAllocated] AS [QtyAllocated],
    P.[QtyPicked] AS [QtyPicked],
    I.[JobNumber] AS [JobNumber],
    I.[ServiceFlag] AS [ServiceFlag],
    I.[Text] AS [Text],
    I.[Comment1] AS [Comment1],
    I.[Comment2] AS [Comment2],
    I.[UnitOfSale] AS [UnitOfSale],
    I.[DueDate] AS [DueDate],
    I.[DeliveryDate] AS [DeliveryDate],
    I.[ExtOrderRef] AS [ExtOrderRef],
    O.[OrderTypeCode] AS [OrderTypeCode],
    O.[OrderOrQuote] AS [OrderOrQuote],
    O.[OrderDate] AS [OrderDate],
    O.[DespatchDate] AS [DespatchDate],
    O.[AccountRef] AS [AccountRef],
    O.[Name] AS [Name],
    O.[Address1] AS [Address1],
    O.[Address2] AS [Address2],
    O.[Address3] AS [Address3],
    O.[Address4] AS [Address4],
    O.[Address5] AS [Address5],
    O.[CAddress1] AS [CAddress1],
    O.[CAddress2] AS [CAddress2],
    O.[CAddress3] AS [CAddress3],
    O.[CAddress4] AS [CAddress4],
    O.[CAddress5] AS [CAddress5],
    O.[DeliveryName] AS [DeliveryName],
    O.[DeliveryAddress1] AS [DeliveryAddress1],
    O.[DeliveryAddress2] AS [DeliveryAddress2],
    O.[DeliveryAddress3] AS [DeliveryAddress3],
    O.[DeliveryAddress4] AS [DeliveryAddress4],
    O.[DeliveryAddress5] AS [DeliveryAddress5],
    O.[VatRegNumber] AS [VatRegNumber],
    O.[InvoiceNumber] AS [InvoiceNumber],
    O.[InvoiceNumberNumeric] AS [InvoiceNumberNumeric],
    O.[ContactName] AS [ContactName],
    O.[TakenBy] AS [TakenBy],
    O.[CustomerOrderNumber] AS [CustomerOrderNumber],
    O.[CustomerTelephone] AS [CustomerTelephone],
    O.[Notes1] AS [Notes1],
    O.[Notes2] AS [Notes2],
    O.[Notes3] AS [Notes3],
    O.[CustomerDiscountRate] AS [CustomerDiscountRate],
    O.[ItemsNet] AS [ItemsNet],
    O.[ItemsTax] AS [ItemsTax],
    O.[ItemsGross] AS [ItemsGross],
    O.[CourierNumber] AS [CourierNumber],
    O.[CourierName] AS [CourierName],
    O.[Consignment] AS [Consignment],
    O.[CarriageNominalCode] AS [CarriageNominalCode],
    O.[CarriageTaxCode] AS [CarriageTaxCode],
    O.[CarriageDeptNumber] AS [CarriageDeptNumber],
    O.[CarriageDeptName] AS [CarriageDeptName],
    O.[CarriageNet] AS [CarriageNet],
    O.[CarriageTax] AS [CarriageTax],
    O.[CarriageGross] AS [CarriageGross],
    O.[InvoiceNet] AS [InvoiceNet],
    O.[InvoiceTax] AS [InvoiceTax],
    O.[InvoiceGross] AS [InvoiceGross],
    O.[Currency] AS [Currency],
    O.[CurrencyType] AS [CurrencyType],
    U.[UserName] AS [UserName],
    P.[Despatched] AS [Despatched],
    P.[BatchReference] AS [BatchReference],
    P.[CreatedDate] AS [CreatedDate],
    S.[ID] AS [StockID],
    0.0 AS [QuantiyToDespatch]
FROM [BSMPick] P
JOIN [SOPItem] I ON I.[OrderNumber] = P.[OrderNumber] AND I.[ItemNumber] = P.[ItemNumber] AND I.[Deleted] = 0
JOIN [SOPOrder] O ON O.[OrderNumber] = P.[OrderNumber] AND O.[Deleted] = 0
LEFT JOIN [User] U ON U.[ID] = P.[UserID]
LEFT JOIN [Stock] S ON S.[StockCode] = P.[StockCode] AND S.[Deleted] = 0
WHERE P.[Deleted] = 0;

-- Barcode labels queued for printing: queue row, barcode, stock item, tax rate (SalesPriceIncTax = SalesPrice
-- plus TaxRate percent) and the item image, or the company's NullStockImage when it has none.
CREATE VIEW [BSMPrintQueueVw] AS
SELECT
    Q.[ID] AS [PrintQueueID],
    BC.[ID] AS [BarcodeID],
    S.[ID] AS [StockID],
    BC.[Barcode] AS [Barcode],
    BC.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    BC.[Multiplier] AS [Multiplier],
    S.[CommodityCode] AS [CommodityCode],
    S.[SalesPrice] AS [SalesPrice],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebImageFile] AS [WebImageFile],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[IgnoreStockLevelFlag] AS [IgnoreStockLevelFlag],
    S.[DeptNumber] AS [DeptNumber],
    S.[DeptName] AS [DeptName],
    S.[TaxCode] AS [TaxCode],
    S.[AssemblyLevel] AS [AssemblyLevel],
    S.[LinkLevel] AS [LinkLevel],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[StockTakeDate] AS [StockTakeDate],
    S.[LastPurchasePrice] AS [LastPurchasePrice],
    S.[LastDiscountPurchasePrice] AS [LastDiscountPurchasePrice],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[QtyInStock] AS [QtyInStock],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[QtyReorder] AS [QtyReorder],
    S.[QtyReorderLevel] AS [QtyReorderLevel],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyMakeup] AS [QtyMakeup],
    S.[LastSaleDate] AS [LastSaleDate],
    S.[LastPurchaseDate] AS [LastPurchaseDate],
    S.[UnitWeight] AS [UnitWeight],
    S.[HasNoComponents] AS [HasNoComponents],
    S.[HasBom] AS [HasBom],
    Q.[Quantity] AS [Quantity],
    TC.[TaxRate] AS [TaxRate],
    S.[SalesPrice] * (1 + IFNULL(TC.[TaxRate], 0) / 100.0) AS [SalesPriceIncTax],
    IFNULL(IM.[FileImage], (SELECT N.[FileImage] FROM [NullStockImage] N WHERE N.[CompanyID] = Q.[CompanyID] OR Q.[CompanyID] IS NULL LIMIT 1)) AS [FileImage]
FROM [PrintQueue] Q
JOIN [Barcode] BC ON BC.[ID] = Q.[BarcodeID]
JOIN [Stock] S ON S.[ID] = BC.[StockID]
LEFT JOIN [TaxCode] TC ON TC.[TaxCode] = S.[TaxCode] AND TC.[Deleted] = 0
LEFT JOIN [StockImage] IM ON IM.[StockID] = S.[ID];

-- What each customer orders regularly: live sales order lines grouped by customer and stock item
-- (SalesCount lines, total and average quantity) with the stock columns and tracking flags.
CREATE VIEW [BSMRegularStockVw] AS
SELECT
    S.[ID] AS [StockID],
    C.[ID] AS [CustomerID],
    COUNT(*) AS [SalesCount],
    SUM(IFNULL(I.[QtyOrder], 0)) AS [TotalQuantityOrdered],
    AVG(IFNULL(I.[QtyOrder], 0)) AS [AverageOrderQuantity],
    S.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    S.[CommodityCode] AS [CommodityCode],
    S.[SalesPrice] AS [SalesPrice],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebImageFile] AS [WebImageFile],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[IgnoreStockLevelFlag] AS [IgnoreStockLevelFlag],
    S.[DeptNumber] AS [DeptNumber],
    S.[DeptName] AS [DeptName],
    S.[TaxCode] AS [TaxCode],
    S.[AssemblyLevel] AS [AssemblyLevel],
    S.[LinkLevel] AS [LinkLevel],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[StockTakeDate] AS [StockTakeDate],
    S.[LastPurchasePrice] AS [LastPurchasePrice],
    S.[LastDiscountPurchasePrice] AS [LastDiscountPurchasePrice],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[QtyInStock] AS [QtyInStock],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[QtyReorder] AS [QtyReorder],
    S.[QtyReorderLevel] AS [QtyReorderLevel],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyMakeup] AS [QtyMakeup],
    S.[LastSaleDate] AS [LastSaleDate],
    S.[LastPurchaseDate] AS [LastPurchaseDate],
    S.[UnitWeight] AS [UnitWeight],
    S.[HasNoComponents] AS [HasNoComponents],
    S.[HasBom] AS [HasBom],
    S.[Barcode] AS [Barcode],
    S.[CreatedDate] AS [CreatedDate],
    S.[ModifiedDate] AS [ModifiedDate],
    IFNULL(TS.[LotTracked], 0) AS [LotTracked],
    IFNULL(TS.[SerialTracked], 0) AS [SerialTracked],
    IFNULL(TS.[ExpiryDate], 0) AS [ExpiryDate],
    IFNULL(TS.[TrackOnDespatch], 0) AS [TrackOnDespatch],
    IFNULL(TS.[TrackOnReceipt], 0) AS [TrackOnReceipt]
FROM [SOPItem] I
JOIN [SOPOrder] O ON O.[OrderNumber] = I.[OrderNumber]
JOIN [Customer] C ON C.[AccountRef] = O.[AccountRef]
JOIN [Stock] S ON S.[StockCode] = I.[StockCode]
LEFT JOIN [BSMTraceableItemSetting] TS ON TS.[StockID] = S.[ID]
WHERE I.[Deleted] = 0 AND O.[Deleted] = 0
GROUP BY C.[ID], S.[ID];

-- One row per live sales order line (keyed by SOPItemID; ID is the order's ID and repeats per line) with
-- order header, stock item, tracking flags, QuantityPicked (live undespatched picks), DespatchPendingQty
-- (unposted Despatch_SO, TranTypeID 11, transactions for the line) and the derived quantities.
CREATE VIEW [BSMSalesOrderLineVw] AS
SELECT
    O.[ID] AS [ID],
    I.[ID] AS [SOPItemID],
    IFNULL(S.[ID], 0) AS [StockID],
    I.[OrderNumber] AS [OrderNumber],
    O.[AccountRef] AS [AccountRef],
    O.[OrderDate] AS [OrderDate],
    I.[Description] AS [DESCRIPTION],
    I.[StockCode] AS [StockCode],
    S.[Location] AS [Location],
    O.[PrintedCode] AS [PrintedCode],
    I.[QtyOrder] AS [SalesOrderQtyOrdered],
    I.[QtyOrder] AS [QtyOrder],
    I.[QtyAllocated] AS [QtyAllocated],
    I.[QtyDelivered] AS [QtyDelivered],
    I.[QtyDespatch] AS [QtyDespatch],
    IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) - IFNULL(I.[QtyAllocated], 0) AS [UnAllocatedQuantity],
    IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) AS [UnDispatchedQuantity],
    I.[QtyDespatch] AS [DespatchQuantity],
    (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0) AS [QuantityPicked],
    O.[OrderTypeCode] AS [OrderTypeCode],
    I.[ItemNumber] AS [ItemNumber],
    IFNULL(TS.[LotTracked], 0) AS [LotTracked],
    IFNULL(TS.[SerialTracked], 0) AS [SerialTracked],
    IFNULL((SELECT SUM(T.[Quantity]) FROM [BSMTransaction] T WHERE T.[SalesOrderItemID] = I.[ID] AND T.[TranTypeID] = 11 AND T.[Deleted] = 0 AND T.[HasError] = 0 AND T.[Posted] = 0), 0) AS [DespatchPendingQty],
    S.[QtyInStock] AS [StockQtyInStock],
    S.[QtyAllocated] AS [StockQtyAllocated],
    S.[QtyInStock] - S.[QtyAllocated] AS [FreeStock],
    I.[ExtOrderRef] AS [ExtOrderRef],
    IFNULL(I.[QtyAllocated], 0) - (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0) AS [PickableQuantity],
    I.[UnitSellingPrice] AS [UnitSellingPrice],
    I.[LineTotal] AS [LineTotal],
    IFNULL(TS.[ExpiryDate], 0) AS [ExpiryDate],
    IFNULL(TS.[TrackOnReceipt], 0) AS [TrackOnReceipt],
    IFNULL(TS.[TrackOnDespatch], 0) AS [TrackOnDespatch],
    S.[Barcode] AS [Barcode],
    S.[CommodityCode] AS [CommodityCode],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebDescription] AS [WebDescription],
    S.[DeptName] AS [DeptName],
    S.[DeptNumber] AS [DeptNumber],
    S.[WebDetails] AS [WebDetails],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[QtyInStock] AS [QtyInStock],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    I.[UnitOfSale] AS [UnitOfSale],
    S.[UnitWeight] AS [UnitWeight]
FROM [SOPItem] I
JOIN [SOPOrder] O ON O.[OrderNumber] = I.[OrderNumber]
LEFT JOIN [Stock] S ON S.[StockCode] = I.[StockCode] AND S.[Deleted] = 0
LEFT JOIN [BSMTraceableItemSetting] TS ON TS.[StockID] = S.[ID]
WHERE I.[Deleted] = 0 AND O.[Deleted] = 0;

-- Live stock quantities and prices (QtyOnOrder and AverageCostPrice 0 when empty) with tracking flags.
CREATE VIEW [BSMStockQuantityVw] AS
SELECT
    S.[ID] AS [ID],
    S.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[Location] AS [Location],
    S.[SupplierRef] AS [SupplierRef],
    S.[QtyInStock] AS [QtyInStock],
    IFNULL(S.[QtyOnOrder], 0) AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[SalesPrice] AS [SalesPrice],
    IFNULL(S.[AverageCostPrice], 0) AS [AverageCostPrice],
    S.[UnitOfSale] AS [UnitOfSale],
    IFNULL(TS.[LotTracked], 0) AS [LotTracked],
    IFNULL(TS.[SerialTracked], 0) AS [SerialTracked],
    IFNULL(TS.[ExpiryDate], 0) AS [ExpiryDate],
    IFNULL(TS.[TrackOnDespatch], 0) AS [TrackOnDespatch],
    IFNULL(TS.[TrackOnReceipt], 0) AS [TrackOnReceipt],
    IFNULL(TS.[MixedProduct], 0) AS [MixedProduct]
FROM [Stock] S
LEFT JOIN [BSMTraceableItemSetting] TS ON TS.[StockID] = S.[ID]
WHERE S.[Deleted] = 0;

-- Live lot/serial-tracked stock items; TraceableDiscrepancy = QtyInStock less the live traceable items' quantity.
CREATE VIEW [BSMTraceableStockVw] AS
SELECT
    S.[ID] AS [ID],
    S.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    S.[CommodityCode] AS [CommodityCode],
    S.[SalesPrice] AS [SalesPrice],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebImageFile] AS [WebImageFile],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[IgnoreStockLevelFlag] AS [IgnoreStockLevelFlag],
    S.[DeptNumber] AS [DeptNumber],
    S.[DeptName] AS [DeptName],
    S.[TaxCode] AS [TaxCode],
    S.[AssemblyLevel] AS [AssemblyLevel],
    S.[LinkLevel] AS [LinkLevel],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[StockTakeDate] AS [StockTakeDate],
    S.[LastPurchasePrice] AS [LastPurchasePrice],
    S.[LastDiscountPurchasePrice] AS [LastDiscountPurchasePrice],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[QtyInStock] AS [QtyInStock],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[QtyReorder] AS [QtyReorder],
    S.[QtyReorderLevel] AS [QtyReorderLevel],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyMakeup] AS [QtyMakeup],
    S.[LastSaleDate] AS [LastSaleDate],
    S.[LastPurchaseDate] AS [LastPurchaseDate],
    S.[UnitWeight] AS [UnitWeight],
    S.[HasNoComponents] AS [HasNoComponents],
    S.[HasBom] AS [HasBom],
    S.[Barcode] AS [Barcode],
    S.[CreatedDate] AS [CreatedDate],
    S.[ModifiedDate] AS [ModifiedDate],
    TS.[LotTracked] AS [LotTracked],
    TS.[SerialTracked] AS [SerialTracked],
    TS.[ExpiryDate] AS [ExpiryDate],
    S.[QtyInStock] - IFNULL((SELECT SUM(TI.[Quantity]) FROM [BSMTraceableItem] TI WHERE TI.[StockID] = S.[ID] AND TI.[Deleted] = 0), 0) AS [TraceableDiscrepancy],
    TS.[TrackOnDespatch] AS [TrackOnDespatch],
    TS.[TrackOnReceipt] AS [TrackOnReceipt],
    S.[Inactive] AS [Inactive]
FROM [Stock] S
JOIN [BSMTraceableItemSetting] TS ON TS.[StockID] = S.[ID]
WHERE S.[Deleted] = 0 AND (TS.[LotTracked] = 1 OR TS.[SerialTracked] = 1);

-- Transactions with their type, user, project, supplier, stock, customer, delivery address, cost code and
-- resource; Edited = changed after it was created (LastUpdated later than CreatedDate).
CREATE VIEW [BSMTransactionVw] AS
SELECT
    T.[ID] AS [ID],
    T.[BatchReference] AS [BatchReference],
    T.[UserID] AS [UserID],
    T.[TranTypeID] AS [TranTypeID],
    T.[CustomerID] AS [CustomerID],
    T.[SupplierID] AS [SupplierID],
    T.[ProjectID] AS [ProjectID],
    T.[StockID] AS [StockID],
    T.[SalesOrderID] AS [SalesOrderID],
    T.[SalesOrderItemID] AS [SalesOrderItemID],
    T.[PurchaseOrderID] AS [PurchaseOrderID],
    T.[PurchaseOrderItemID] AS [PurchaseOrderItemID],
    T.[SalesOrderNumber] AS [SalesOrderNumber],
    T.[PurchaseOrderNumber] AS [PurchaseOrderNumber],
    T.[TranDate] AS [TranDate],
    T.[Quantity] AS [Quantity],
    T.[Location] AS [Location],
    T.[NewLocation] AS [NewLocation],
    T.[RecordedStockLevel] AS [RecordedStockLevel],
    T.[Notes] AS [Notes],
    T.[OldPrice] AS [OldPrice],
    T.[NewPrice] AS [NewPrice],
    T.[StockOverRide] AS [StockOverRide],
    T.[HasError] AS [HasError],
    T.[Confirmed] AS [Confirmed],
    T.[Posted] AS [Posted],
    T.[Deleted] AS [Deleted],
    T.[ErrorText] AS [ErrorText],
    T.[PostedReference] AS [PostedReference],
    T.[MiningStatus] AS [MiningStatus],
    T.[DatePosted] AS [DatePosted],
    T.[PostPending] AS [PostPending],
    TY.[Description] AS [TransTypeDecription],
    U.[UserName] AS [UserName],
    T.[ProjectReference] AS [ProjectReference],
    P.[Name] AS [ProjectName],
    P.[Description] AS [ProjectDescription],
    T.[SupplierCode] AS [SupplierCode],
    SU.[Name] AS [SupplierName],
    T.[StockCode] AS [StockCode],
    IFNULL(T.[StockDescription], S.[Description]) AS [StockDescription],
    S.[UnitOfSale] AS [StockUnitOfSale],
    T.[CustomerCode] AS [CustomerCode],
    C.[Name] AS [CustomerName],
    T.[CustomerDeliveryAddressID] AS [CustomerDeliveryAddressID],
    CD.[Name] AS [DeliveryName],
    CD.[Address1] AS [DeliveryAddress1],
    CD.[Address2] AS [DeliveryAddress2],
    CD.[Address3] AS [DeliveryAddress3],
    CD.[Address4] AS [DeliveryAddress4],
    CD.[Address5] AS [DeliveryAddress5],
    C.[Address1] AS [CustomerAddress1],
    C.[Address2] AS [CustomerAddress2],
    C.[Address3] AS [CustomerAddress3],
    C.[Address4] AS [CustomerAddress4],
    C.[Address5] AS [CustomerAddress5],
    C.[CAddress1] AS [CAddress1],
    C.[CAddress2] AS [CAddress2],
    C.[CAddress3] AS [CAddress3],
    C.[CAddress4] AS [CAddress4],
    C.[CAddress5] AS [CAddress5],
    C.[ContactName] AS [ContactName],
    T.[ItemNumber] AS [ItemNumber],
    T.[Reference] AS [Reference],
    T.[PostToSage] AS [PostToSage],
    T.[DespatchSalesOrder] AS [DespatchSalesOrder],
    T.[SageDate] AS [SageDate],
    T.[LastUpdated] AS [LastUpdated],
    T.[CreatedDate] AS [CreatedDate],
    T.[CreatedDate] AS [CreatedTime],
    T.[BaseTransactionID] AS [BaseTransactionID],
    T.[BaseTransactionStockCode] AS [BaseTransactionStockCode],
    T.[HoldPosting] AS [HoldPosting],
    T.[ExtOrderRef] AS [ExtOrderRef],
    T.[QuantityRemaining] AS [QuantityRemaining],
    T.[ProjectCostCodeID] AS [ProjectCostCodeID],
    T.[ProjectResourceID] AS [ProjectResourceID],
    T.[ProjectCostCodeReference] AS [ProjectCostCodeReference],
    PC.[Description] AS [ProjectCostCodeDescription],
    T.[ProjectResourceReference] AS [ProjectResourceReference],
    PR.[Name] AS [ProjectResourceName],
    T.[ProjectResourceRate] AS [ProjectResourceRate],
    T.[StartDateTime] AS [StartDateTime],
    T.[EndDateTime] AS [EndDateTime],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[CommodityCode] AS [CommodityCode],
    S.[DeptName] AS [DeptName],
    S.[DeptNumber] AS [DeptNumber],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[UnitWeight] AS [UnitWeight],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[Barcode] AS [Barcode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[NominalCode] AS [NominalCode],
    CASE WHEN T.[LastUpdated] > T.[CreatedDate] THEN 1 ELSE 0 END AS [Edited]
FROM [BSMTransaction] T
LEFT JOIN [TranType] TY ON TY.[ID] = T.[TranTypeID]
LEFT JOIN [User] U ON U.[ID] = T.[UserID]
LEFT JOIN [Project] P ON P.[ID] = T.[ProjectID]
LEFT JOIN [Supplier] SU ON SU.[ID] = T.[SupplierID]
LEFT JOIN [Stock] S ON S.[ID] = T.[StockID]
LEFT JOIN [Customer] C ON C.[ID] = T.[CustomerID]
LEFT JOIN [CustomerDeliveryAddress] CD ON CD.[ID] = T.[CustomerDeliveryAddressID]
LEFT JOIN [ProjectCostCode] PC ON PC.[ID] = T.[ProjectCostCodeID]
LEFT JOIN [ProjectResource] PR ON PR.[ID] = T.[ProjectResourceID];

-- Web activity with the stock description, the web user (name, account) and the customer name.
CREATE VIEW [BSMWebActivityVw] AS
SELECT
    WA.[ID] AS [ID],
    WA.[StockID] AS [StockID],
    WA.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    WA.[LotNumber] AS [LotNumber],
    WA.[ExpiryDate] AS [ExpiryDate],
    WU.[AccountRef] AS [AccountRef],
    C.[Name] AS [CustomerName],
    WU.[Name] AS [UserName],
    WA.[TransactionDate] AS [TransactionDate],
    WA.[BatchReference] AS [BatchReference]
FROM [BSMWebActivity] WA
LEFT JOIN [Stock] S ON S.[ID] = WA.[StockID]
LEFT JOIN [BSMWebUser] WU ON WU.[ID] = WA.[WebUserID]
LEFT JOIN [Customer] C ON C.[AccountRef] = WU.[AccountRef] AND C.[Deleted] = 0;

-- Bin activity with stock and bin; Activity is the text of ActivityType (DAL/Enums/BinActivity: 1 In,
-- 2 MoveOut, 3 MoveIn, 5 Out).
CREATE VIEW [BSMWarehouseBinActivityVw] AS
SELECT
    A.[ID] AS [ID],
    A.[BSMWarehouseBinID] AS [BSMWarehouseBinID],
    A.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    A.[TransactionDate] AS [TransactionDate],
    A.[Quantity] AS [Quantity],
    A.[ActivityType] AS [ActivityType],
    CASE A.[ActivityType] WHEN 1 THEN 'In' WHEN 2 THEN 'Move Out' WHEN 3 THEN 'Move In' WHEN 5 THEN 'Out' END AS [Activity],
    B.[BinLocationName] AS [BinLocationName],
    B.[ColumnCode] AS [ColumnCode]
FROM [BSMWarehouseBinActivity] A
JOIN [Stock] S ON S.[ID] = A.[StockID]
LEFT JOIN [BSMWarehouseBin] B ON B.[ID] = A.[BSMWarehouseBinID];

-- Live stock items with tracking settings (0 when none), BackOrderQty (what live sales order lines still
-- lack: ordered - allocated - despatched - delivered) and QtyFree = QtyInStock - QtyAllocated.
CREATE VIEW [BSMStockVw] AS
SELECT
    S.[ID] AS [ID],
    S.[StockCode] AS [StockCode],
    S.[Description] AS [Description],
    S.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    S.[CommodityCode] AS [CommodityCode],
    S.[SalesPrice] AS [SalesPrice],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebImageFile] AS [WebImageFile],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[IgnoreStockLevelFlag] AS [IgnoreStockLevelFlag],
    S.[DeptNumber] AS [DeptNumber],
    S.[DeptName] AS [DeptName],
    S.[TaxCode] AS [TaxCode],
    S.[AssemblyLevel] AS [AssemblyLevel],
    S.[LinkLevel] AS [LinkLevel],
    S.[StockCategory] AS [StockCategory],
    S.[StockCategoryName] AS [StockCategoryName],
    S.[StockTakeDate] AS [StockTakeDate],
    S.[LastPurchasePrice] AS [LastPurchasePrice],
    S.[LastDiscountPurchasePrice] AS [LastDiscountPurchasePrice],
    S.[AverageCostPrice] AS [AverageCostPrice],
    S.[QtyInStock] AS [QtyInStock],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[QtyReorder] AS [QtyReorder],
    S.[QtyReorderLevel] AS [QtyReorderLevel],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyMakeup] AS [QtyMakeup],
    S.[LastSaleDate] AS [LastSaleDate],
    S.[LastPurchaseDate] AS [LastPurchaseDate],
    S.[UnitWeight] AS [UnitWeight],
    S.[HasNoComponents] AS [HasNoComponents],
    S.[HasBom] AS [HasBom],
    S.[Barcode] AS [Barcode],
    S.[CreatedDate] AS [CreatedDate],
    S.[ModifiedDate] AS [ModifiedDate],
    IFNULL(TS.[LotTracked], 0) AS [LotTracked],
    IFNULL(TS.[SerialTracked], 0) AS [SerialTracked],
    IFNULL(TS.[ExpiryDate], 0) AS [ExpiryDate],
    IFNULL(TS.[TrackOnDespatch], 0) AS [TrackOnDespatch],
    IFNULL(TS.[TrackOnReceipt], 0) AS [TrackOnReceipt],
    S.[Inactive] AS [Inactive],
    CASE WHEN TS.[LotTracked] = 1 OR TS.[SerialTracked] = 1 THEN 1 ELSE 0 END AS [TrackedItem],
    IFNULL(TS.[MixedProduct], 0) AS [MixedProduct],
    IFNULL((SELECT SUM(IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyAllocated], 0) - IFNULL(I.[QtyDespatch], 0) - IFNULL(I.[QtyDelivered], 0)) FROM [SOPItem] I WHERE I.[StockCode] = S.[StockCode] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) > IFNULL(I.[QtyAllocated], 0) + IFNULL(I.[QtyDespatch], 0) + IFNULL(I.[QtyDelivered], 0)), 0.0) AS [BackOrderQty],
    IFNULL(TS.[SerialRemoveStart], 0) AS [SerialRemoveStart],
    IFNULL(TS.[SerialRemoveEnd], 0) AS [SerialRemoveEnd],
    IFNULL(TS.[SerialLength], 0) AS [SerialLength],
    TS.[SerialStartsWith] AS [SerialStartsWith],
    IFNULL(TS.[WarrantyLength], 0) AS [WarrantyLength],
    S.[QtyInStock] - S.[QtyAllocated] AS [QtyFree],
    S.[CountryOfOrigin] AS [CountryOfOrigin]
FROM [Stock] S
LEFT JOIN [BSMTraceableItemSetting] TS ON TS.[StockID] = S.[ID]
WHERE S.[Deleted] = 0;

-- Despatch headers with Analysis1-3 of the customer and the sales order's created/modified dates and the
-- minutes/days since it last changed.
CREATE VIEW [BSMDespatchedSOPOrderVw] AS
SELECT
    D.[ID] AS [ID],
    D.[SOPOrderID] AS [SOPOrderID],
    D.[BatchReference] AS [BatchReference],
    D.[OrderNumber] AS [OrderNumber],
    D.[OrderTypeCode] AS [OrderTypeCode],
    D.[OrderOrQuote] AS [OrderOrQuote],
    D.[OrderDate] AS [OrderDate],
    D.[DespatchDate] AS [DespatchDate],
    D.[AllocatedStatusCode] AS [AllocatedStatusCode],
    D.[AllocatedStatus] AS [AllocatedStatus],
    D.[DespatchStatusCode] AS [DespatchStatusCode],
    D.[DespatchStatus] AS [DespatchStatus],
    D.[AccountRef] AS [AccountRef],
    D.[Name] AS [Name],
    D.[Address1] AS [Address1],
    D.[Address2] AS [Address2],
    D.[Address3] AS [Address3],
    D.[Address4] AS [Address4],
    D.[Address5] AS [Address5],
    D.[CAddress1] AS [CAddress1],
    D.[CAddress2] AS [CAddress2],
    D.[CAddress3] AS [CAddress3],
    D.[CAddress4] AS [CAddress4],
    D.[CAddress5] AS [CAddress5],
    D.[DeliveryName] AS [DeliveryName],
    D.[DeliveryAddress1] AS [DeliveryAddress1],
    D.[DeliveryAddress2] AS [DeliveryAddress2],
    D.[DeliveryAddress3] AS [DeliveryAddress3],
    D.[DeliveryAddress4] AS [DeliveryAddress4],
    D.[DeliveryAddress5] AS [DeliveryAddress5],
    D.[VatRegNumber] AS [VatRegNumber],
    D.[InvoiceNumber] AS [InvoiceNumber],
    D.[InvoiceNumberNumeric] AS [InvoiceNumberNumeric],
    D.[ContactName] AS [ContactName],
    D.[TakenBy] AS [TakenBy],
    D.[CustomerOrderNumber] AS [CustomerOrderNumber],
    D.[CustomerTelephone] AS [CustomerTelephone],
    D.[Notes1] AS [Notes1],
    D.[Notes2] AS [Notes2],
    D.[Notes3] AS [Notes3],
    D.[CustomerDiscountRate] AS [CustomerDiscountRate],
    D.[ItemsNet] AS [ItemsNet],
    D.[ItemsTax] AS [ItemsTax],
    D.[ItemsGross] AS [ItemsGross],
    D.[CourierNumber] AS [CourierNumber],
    D.[CourierName] AS [CourierName],
    D.[Consignment] AS [Consignment],
    D.[CarriageNominalCode] AS [CarriageNominalCode],
    D.[CarriageTaxCode] AS [CarriageTaxCode],
    D.[CarriageDeptNumber] AS [CarriageDeptNumber],
    D.[CarriageDeptName] AS [CarriageDeptName],
    D.[CarriageNet] AS [CarriageNet],
    D.[CarriageTax] AS [CarriageTax],
    D.[CarriageGross] AS [CarriageGross],
    D.[InvoiceNet] AS [InvoiceNet],
    D.[InvoiceTax] AS [InvoiceTax],
    D.[InvoiceGross] AS [InvoiceGross],
    D.[Currency] AS [Currency],
    D.[CurrencyType] AS [CurrencyType],
    D.[Printed] AS [Printed],
    D.[PrintedCode] AS [PrintedCode],
    D.[DunsNumber] AS [DunsNumber],
    D.[ProjectID] AS [ProjectID],
    D.[CreatedDate] AS [CreatedDate],
    D.[ModifiedDate] AS [ModifiedDate],
    D.[Deleted] AS [Deleted],
    D.[BSMPrinted] AS [BSMPrinted],
    D.[PostDespatch] AS [PostDespatch],
    D.[Despatched] AS [Despatched],
    D.[HasError] AS [HasError],
    D.[ErrorText] AS [ErrorText],
    D.[PostPending] AS [PostPending],
    D.[CompanyID] AS [CompanyID],
    D.[BSMEmailed] AS [BSMEmailed],
    C.[Analysis1] AS [Analysis1],
    C.[Analysis2] AS [Analysis2],
    C.[Analysis3] AS [Analysis3],
    O.[CreatedDate] AS [OrderCreated],
    O.[ModifiedDate] AS [OrderModified],
    CAST((julianday('now', 'localtime') - julianday(IFNULL(O.[ModifiedDate], O.[CreatedDate]))) * 1440 AS INTEGER) AS [AlteredMinutes],
    CAST(julianday('now', 'localtime') - julianday(IFNULL(O.[ModifiedDate], O.[CreatedDate])) AS INTEGER) AS [LastAltered]
FROM [BSMDespatchedSOPOrder] D
LEFT JOIN [SOPOrder] O ON O.[ID] = D.[SOPOrderID]
LEFT JOIN [Customer] C ON C.[AccountRef] = D.[AccountRef] AND C.[Deleted] = 0;

-- Live sales orders; NoOfLines = live lines still outstanding (ordered > delivered), so 0 for a finished
-- order; Analysis1-3 from the customer; AlteredMinutes/LastAltered = minutes/days since last change.
CREATE VIEW [BSMOpenSalesOrdersVw] AS
SELECT
    O.[ID] AS [ID],
    O.[OrderNumber] AS [OrderNumber],
    O.[AccountRef] AS [AccountRef],
    O.[OrderDate] AS [OrderDate],
    O.[DespatchStatusCode] AS [DespatchStatusCode],
    O.[DeliveryName] AS [DeliveryName],
    O.[DeliveryAddress1] AS [DeliveryAddress1],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0) AS [NoOfLines],
    O.[TakenBy] AS [TakenBy],
    O.[Name] AS [Name],
    C.[Analysis1] AS [Analysis1],
    C.[Analysis2] AS [Analysis2],
    C.[Analysis3] AS [Analysis3],
    O.[CreatedDate] AS [OrderCreated],
    O.[ModifiedDate] AS [OrderModified],
    CAST((julianday('now', 'localtime') - julianday(IFNULL(O.[ModifiedDate], O.[CreatedDate]))) * 1440 AS INTEGER) AS [AlteredMinutes],
    CAST(julianday('now', 'localtime') - julianday(IFNULL(O.[ModifiedDate], O.[CreatedDate])) AS INTEGER) AS [LastAltered],
    O.[CourierName] AS [CourierName]
FROM [SOPOrder] O
LEFT JOIN [Customer] C ON C.[AccountRef] = O.[AccountRef] AND C.[Deleted] = 0
WHERE O.[Deleted] = 0;

-- Live sales orders with picked lines waiting for despatch (LinesToDespatch > 0); same columns as
-- BSMSaleOrdersForPickVw.
CREATE VIEW [BSMSaleOrdersForDespatchVw] AS
SELECT
    O.[ID] AS [ID],
    O.[OrderNumber] AS [OrderNumber],
    O.[AccountRef] AS [AccountRef],
    O.[OrderDate] AS [OrderDate],
    O.[DespatchStatusCode] AS [DespatchStatusCode],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0) AS [NoOfLines],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0) > 0) AS [LinesToDespatch],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyAllocated], 0) > (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0)) AS [LinesToPick],
    O.[DeliveryName] AS [DeliveryName],
    O.[DeliveryAddress1] AS [DeliveryAddress1],
    O.[DeliveryAddress2] AS [DeliveryAddress2],
    O.[DeliveryAddress3] AS [DeliveryAddress3],
    O.[DeliveryAddress4] AS [DeliveryAddress4],
    O.[DeliveryAddress5] AS [DeliveryAddress5],
    O.[VatRegNumber] AS [VatRegNumber],
    O.[InvoiceNumber] AS [InvoiceNumber],
    O.[InvoiceNumberNumeric] AS [InvoiceNumberNumeric],
    O.[ContactName] AS [ContactName],
    O.[TakenBy] AS [TakenBy],
    O.[CustomerOrderNumber] AS [CustomerOrderNumber],
    O.[CustomerTelephone] AS [CustomerTelephone],
    O.[Notes1] AS [Notes1],
    O.[Notes2] AS [Notes2],
    O.[Notes3] AS [Notes3],
    O.[CustomerDiscountRate] AS [CustomerDiscountRate],
    O.[ItemsNet] AS [ItemsNet],
    O.[ItemsTax] AS [ItemsTax],
    O.[ItemsGross] AS [ItemsGross],
    O.[InvoiceNet] AS [InvoiceNet],
    O.[InvoiceTax] AS [InvoiceTax],
    O.[InvoiceGross] AS [InvoiceGross],
    O.[Name] AS [Name],
    O.[Address1] AS [Address1],
    O.[Address2] AS [Address2],
    O.[Address3] AS [Address3],
    O.[Address4] AS [Address4],
    O.[Address5] AS [Address5],
    EXISTS (SELECT 1 FROM [SOPItem] I JOIN [BSMTraceableItemSetting] TS ON TS.[StockCode] = I.[StockCode] WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND (TS.[LotTracked] = 1 OR TS.[SerialTracked] = 1)) AS [Tracked],
    EXISTS (SELECT 1 FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0 AND IFNULL(I.[QtyAllocated], 0) < IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0)) AS [RequiresAttention],
    O.[ModifiedDate] AS [OrderModified]
FROM [SOPOrder] O
WHERE O.[Deleted] = 0 AND (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0) > 0) > 0;

-- Live sales orders with line counts: NoOfLines outstanding, LinesToPick (allocated not yet picked),
-- LinesToDespatch (picked, not despatched); Tracked = a line is lot/serial tracked; RequiresAttention = an
-- outstanding line is not fully allocated.
CREATE VIEW [BSMSaleOrdersForPickVw] AS
SELECT
    O.[ID] AS [ID],
    O.[OrderNumber] AS [OrderNumber],
    O.[AccountRef] AS [AccountRef],
    O.[OrderDate] AS [OrderDate],
    O.[DespatchStatusCode] AS [DespatchStatusCode],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0) AS [NoOfLines],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0) > 0) AS [LinesToDespatch],
    (SELECT COUNT(*) FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyAllocated], 0) > (SELECT IFNULL(SUM(P.[QtyPicked]), 0) FROM [BSMPick] P WHERE P.[OrderNumber] = I.[OrderNumber] AND P.[ItemNumber] = I.[ItemNumber] AND P.[Deleted] = 0 AND P.[Despatched] = 0)) AS [LinesToPick],
    O.[DeliveryName] AS [DeliveryName],
    O.[DeliveryAddress1] AS [DeliveryAddress1],
    O.[DeliveryAddress2] AS [DeliveryAddress2],
    O.[DeliveryAddress3] AS [DeliveryAddress3],
    O.[DeliveryAddress4] AS [DeliveryAddress4],
    O.[DeliveryAddress5] AS [DeliveryAddress5],
    O.[VatRegNumber] AS [VatRegNumber],
    O.[InvoiceNumber] AS [InvoiceNumber],
    O.[InvoiceNumberNumeric] AS [InvoiceNumberNumeric],
    O.[ContactName] AS [ContactName],
    O.[TakenBy] AS [TakenBy],
    O.[CustomerOrderNumber] AS [CustomerOrderNumber],
    O.[CustomerTelephone] AS [CustomerTelephone],
    O.[Notes1] AS [Notes1],
    O.[Notes2] AS [Notes2],
    O.[Notes3] AS [Notes3],
    O.[CustomerDiscountRate] AS [CustomerDiscountRate],
    O.[ItemsNet] AS [ItemsNet],
    O.[ItemsTax] AS [ItemsTax],
    O.[ItemsGross] AS [ItemsGross],
    O.[InvoiceNet] AS [InvoiceNet],
    O.[InvoiceTax] AS [InvoiceTax],
    O.[InvoiceGross] AS [InvoiceGross],
    O.[Name] AS [Name],
    O.[Address1] AS [Address1],
    O.[Address2] AS [Address2],
    O.[Address3] AS [Address3],
    O.[Address4] AS [Address4],
    O.[Address5] AS [Address5],
    EXISTS (SELECT 1 FROM [SOPItem] I JOIN [BSMTraceableItemSetting] TS ON TS.[StockCode] = I.[StockCode] WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND (TS.[LotTracked] = 1 OR TS.[SerialTracked] = 1)) AS [Tracked],
    EXISTS (SELECT 1 FROM [SOPItem] I WHERE I.[OrderNumber] = O.[OrderNumber] AND I.[Deleted] = 0 AND IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0) > 0 AND IFNULL(I.[QtyAllocated], 0) < IFNULL(I.[QtyOrder], 0) - IFNULL(I.[QtyDelivered], 0)) AS [RequiresAttention],
    O.[ModifiedDate] AS [OrderModified]
FROM [SOPOrder] O
WHERE O.[Deleted] = 0;

-- The despatch header the despatch report prints, looked up by BatchReference + OrderNumber.
CREATE VIEW [BSMSalesOrderDespatchReportVw] AS
SELECT * FROM [BSMDespatchedSOPOrder];

-- Live purchase orders with their supplier (SupplierID 0 when unknown) and NoOfItems = live lines still
-- outstanding (ordered > delivered).
CREATE VIEW [BSMOutstandingPOsVw] AS
SELECT
    PO.[ID] AS [POPOrderID],
    PO.[ProjectID] AS [ProjectID],
    PO.[OrderNumber] AS [OrderNumber],
    PO.[Reference] AS [Reference],
    PO.[OrderDate] AS [OrderDate],
    IFNULL(SU.[ID], 0) AS [SupplierID],
    PO.[AccountRef] AS [AccountRef],
    SU.[Name] AS [SupplierName],
    (SELECT COUNT(*) FROM [POPItem] PI WHERE PI.[OrderNumber] = PO.[OrderNumber] AND PI.[Deleted] = 0 AND IFNULL(PI.[QtyOrder], 0) - IFNULL(PI.[QtyDelivered], 0) > 0) AS [NoOfItems]
FROM [POPOrder] PO
LEFT JOIN [Supplier] SU ON SU.[AccountRef] = PO.[AccountRef] AND SU.[Deleted] = 0
WHERE PO.[Deleted] = 0;

-- Live invoice lines with their stock item and tax code (TaxDescription, TaxRate).
CREATE VIEW [InvoiceItemVw] AS
SELECT
    II.[ID] AS [ID],
    II.[InvoiceID] AS [InvoiceID],
    II.[StockID] AS [StockID],
    II.[LineID] AS [LineID],
    II.[InvoiceNumber] AS [InvoiceNumber],
    II.[JobNumber] AS [JobNumber],
    II.[Text] AS [Text],
    II.[TextLine1] AS [TextLine1],
    II.[TextLine2] AS [TextLine2],
    II.[Quantity] AS [Quantity],
    II.[UnitPrice] AS [UnitPrice],
    II.[DiscountAmount] AS [DiscountAmount],
    II.[DiscountPercentage] AS [DiscountPercentage],
    II.[TaxCode] AS [TaxCode],
    II.[DeliveryDate] AS [DeliveryDate],
    II.[FullNetAmount] AS [FullNetAmount],
    II.[NetValue] AS [NetValue],
    II.[TaxValue] AS [TaxValue],
    II.[GrossValue] AS [GrossValue],
    II.[StockCode] AS [StockCode],
    II.[Description] AS [Description],
    II.[UnitOfSale] AS [UnitOfSale],
    S.[NominalCode] AS [NominalCode],
    S.[SupplierRef] AS [SupplierRef],
    S.[SupplierPartNumber] AS [SupplierPartNumber],
    S.[Location] AS [Location],
    S.[CommodityCode] AS [CommodityCode],
    S.[SalesPrice] AS [SalesPrice],
    S.[WebDescription] AS [WebDescription],
    S.[WebDetails] AS [WebDetails],
    S.[WebCategory1] AS [WebCategory1],
    S.[WebCategory2] AS [WebCategory2],
    S.[WebCategory3] AS [WebCategory3],
    S.[WebImageFile] AS [WebImageFile],
    S.[WebPublish] AS [WebPublish],
    S.[WebSpecial] AS [WebSpecial],
    S.[IntrastatCommodityCode] AS [IntrastatCommodityCode],
    S.[IntrastatImportDuty] AS [IntrastatImportDuty],
    S.[DeptNumber] AS [DeptNumber],
    S.[DeptName] AS [DeptName],
    S.[QtyInStock] AS [QtyInStock],
    S.[QtyOnOrder] AS [QtyOnOrder],
    S.[QtyAllocated] AS [QtyAllocated],
    S.[QtyLastOrder] AS [QtyLastOrder],
    S.[QtyReorder] AS [QtyReorder],
    S.[QtyReorderLevel] AS [QtyReorderLevel],
    S.[QtyLastStockTake] AS [QtyLastStockTake],
    S.[QtyMakeup] AS [QtyMakeup],
    S.[Barcode] AS [Barcode],
    TC.[Description] AS [TaxDescription],
    TC.[TaxRate] AS [TaxRate]
FROM [InvoiceItem] II
LEFT JOIN [Stock] S ON S.[ID] = II.[StockID]
LEFT JOIN [TaxCode] TC ON TC.[TaxCode] = II.[TaxCode] AND TC.[Deleted] = 0
WHERE II.[Deleted] = 0;

-- Live invoice headers.
CREATE VIEW [InvoiceVw] AS
SELECT
    IV.[ID] AS [ID],
    IV.[OrderType] AS [OrderType],
    IV.[CustomerID] AS [CustomerID],
    IV.[CurrencyID] AS [CurrencyID],
    IV.[Currency] AS [Currency],
    IV.[InvoiceNumber] AS [InvoiceNumber],
    IV.[OrderNumber] AS [OrderNumber],
    IV.[GDNNumber] AS [GDNNumber],
    IV.[InvoiceCredit] AS [InvoiceCredit],
    IV.[AccountRef] AS [AccountRef],
    IV.[InvoiceDate] AS [InvoiceDate],
    IV.[NetAmount] AS [NetAmount],
    IV.[TaxAmount] AS [TaxAmount],
    IV.[GrossAmount] AS [GrossAmount],
    IV.[TakenBy] AS [TakenBy],
    IV.[Printed] AS [Printed],
    IV.[Posted] AS [Posted]
FROM [Invoice] IV
WHERE IV.[Deleted] = 0;
