/*
 * Reads invoices, credits and their line items through Entity Framework and returns them as DTOs.
 * Each async method works in two steps. First it projects header rows from the Invoice table or
 * the InvoiceVw view with AutoMapper. Then it loads matching item rows with a raw SQL query and
 * attaches them to each header in memory. The credit-aware date-range method turns credit amounts
 * negative and appends credits after the invoices. A few synchronous methods pass straight to the
 * generic base class instead of using the context field.
 */
namespace Galvavio.Data.Core.BLL
{
    using AutoMapper;
    using AutoMapper.QueryableExtensions;
    using Galvavio.Common.DTO;
    using Galvavio.Data.Core.DAL;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Data.Entity;

    /// <summary>
    /// Business-layer access to invoices, built on the base class for Invoice entities and
    /// InvoiceVw view rows.
    /// </summary>
    public class InvoiceBLL : GalvavioVwEntityModel<Invoice, InvoiceVw>
    {
        /// <summary>
        /// Context used by every async method here for LINQ queries and for raw SQL via
        /// Database.SqlQuery. Base-class methods use the context passed to the base constructor
        /// instead.
        /// </summary>
        GalvavioDataContext _dataContext;
        /// <summary>
        /// The base receives a context built with new, while the field is filled from
        /// CreateDataContext. Both must exist before any query method runs.
        /// </summary>
        public InvoiceBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        public List<Invoice> GetListAll()
        {
            // Keeps only rows whose Deleted flag is false and materialises them at once, so
            // callers get a list rather than a deferred query.
            return base.GetAll(x => x.Deleted == false).ToList();
        }

        public async Task<List<InvoiceVwDTO>> GetVwListAll()
        {

            // A new mapping configuration is built on each call. ProjectTo turns the InvoiceVw to
            // InvoiceVwDTO map into the SQL select, so only the mapped columns are fetched.
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<InvoiceVw, InvoiceVwDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Returns every view row with no filter; an empty view gives an empty list.
            var invoices = await _dataContext.InvoiceVw.ProjectTo<InvoiceVwDTO>(mapper.ConfigurationProvider).ToListAsync();




            return invoices;

        }
        public async Task<List<InvoiceVwDTO>> GetVwByAccountRef(string accountRef)
        {

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<InvoiceVw, InvoiceVwDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Exact match on AccountRef, done in SQL. No match returns an empty list, not null.
            var invoices = await _dataContext.InvoiceVw.Where(x => x.AccountRef == accountRef).ProjectTo<InvoiceVwDTO>(mapper.ConfigurationProvider).ToListAsync();




            return invoices;

        }

        public async Task<InvoiceVwDTO> GetVwByID(long id)
        {

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<InvoiceVw, InvoiceVwDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Takes the first view row with this ID, or null if there is none.
            var invoice = await _dataContext.InvoiceVw.Where(x => x.ID == id).ProjectTo<InvoiceVwDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync();

            // Stops before the item query when the header is missing, so callers must handle a
            // null result.
            if (invoice == default)
            {
                return null;
            }
            var sql2 = new StringBuilder();
            // @p0 is a positional parameter, so invoice.ID is sent as a parameter value and not
            // spliced into the text. The item rows map to InvoiceItemVwDTO by column name.
            sql2.AppendLine("Select * from InvoiceItemVw Where InvoiceID = @p0");
            var strSql2 = sql2.ToString();
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemVwDTO>(strSql2, invoice.ID).ToListAsync();
            // Builds the VAT summary from the loaded lines only. Lines with a null or empty
            // TaxCode are left out of the summary but still appear in InvoiceItems. Lines are
            // grouped on TaxCode, TaxDescription and TaxRate together, and a null NetValue or
            // TaxValue counts as 0. For example, two lines with code T1 at rate 20, net 100/tax 20
            // and net 50/tax null, give one row with GoodsValue 150 and TaxValue 20.
            var vats = InvoiceLines.Where(x => !string.IsNullOrEmpty(x.TaxCode)).GroupBy(x=> new {x.TaxCode,x.TaxDescription, x.TaxRate }).Select(g => new InvoiceVatVwDTO()
            {
                TaxCode = g.Key.TaxCode,
                TaxDescription = g.Key.TaxDescription,
                TaxRate = g.Key.TaxRate,
                GoodsValue = g.Sum(x => x.NetValue.GetValueOrDefault()),
                TaxValue= g.Sum(x => x.TaxValue.GetValueOrDefault())
            }).ToList();
            // Both collections are replaced with fresh lists, so they are never null on a returned
            // invoice, even when it has no lines.
            invoice.InvoiceVatSummary = new List<InvoiceVatVwDTO>();
            invoice.InvoiceVatSummary.AddRange(vats);
            invoice.InvoiceItems=  new List<InvoiceItemVwDTO>();
            invoice.InvoiceItems.AddRange(InvoiceLines);


            return invoice;
        }

        public async Task<InvoiceVwDTO> GetVwByInvoiceNumber(string invNumber)
        {

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<InvoiceVw, InvoiceVwDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Looks up the header by exact InvoiceNumber instead of ID. After that it runs the
            // same line loading and VAT grouping as GetVwByID.
            var invoice = await _dataContext.InvoiceVw.Where(x => x.InvoiceNumber == invNumber).ProjectTo<InvoiceVwDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync();

            if(invoice == default)
            {
                return null;
            }
            var sql2 = new StringBuilder();
            sql2.AppendLine("Select * from InvoiceItemVw Where InvoiceID = @p0");
            var strSql2 = sql2.ToString();
            // The item query still keys on the numeric ID of the header just found, not on the
            // invoice number.
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemVwDTO>(strSql2, invoice.ID).ToListAsync();
            var vats = InvoiceLines.Where(x => !string.IsNullOrEmpty(x.TaxCode)).GroupBy(x => new { x.TaxCode, x.TaxDescription, x.TaxRate }).Select(g => new InvoiceVatVwDTO()
            {
                TaxCode = g.Key.TaxCode,
                TaxDescription = g.Key.TaxDescription,
                TaxRate = g.Key.TaxRate,
                GoodsValue = g.Sum(x => x.NetValue.GetValueOrDefault()),
                TaxValue = g.Sum(x => x.TaxValue.GetValueOrDefault())
            }).ToList();
            invoice.InvoiceVatSummary = new List<InvoiceVatVwDTO>();
            invoice.InvoiceVatSummary.AddRange(vats);
            invoice.InvoiceItems = new List<InvoiceItemVwDTO>();
            invoice.InvoiceItems.AddRange(InvoiceLines);


            return invoice;
        }
        private Invoice GetById(long id)
        {

            // Returns the first Invoice entity with this ID, or null from FirstOrDefault when none
            // matches.
            return base.GetFirstOrDefault(x => x.ID == id);
        }

        public async Task<List<InvoiceDTO>> GetActiveInvoice()
        {

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Invoice, InvoiceDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Keeps unposted headers with OrderType 0 to 2, which GetInvType names as product, SOP
            // and service invoices. The Posted test is turned into SQL by Entity Framework, not
            // run in C#.
            var invoices =  await _dataContext.Invoice.Where(x => !x.Posted.Value && x.OrderType <= 2).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql = new StringBuilder();
            // Loads lines for every unposted invoice, with no OrderType limit. Lines that belong
            // to headers not in the list are dropped later by the in-memory match.
            sql.AppendLine($"Select * from InvoiceItem Where InvoiceID in (Select ID from Invoice where Posted = 0)");
            var strSql = sql.ToString();
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql).ToListAsync();
            // Copies each projected header into a new DTO so InvoiceItems can be filled.
            // InvoiceType is not set here.
            return invoices.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                CustomerID = x.CustomerID,
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount,
                TaxAmount = x.TaxAmount,
                GrossAmount = x.GrossAmount,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = InvoiceLines.Where(b => b.InvoiceNumber == x.InvoiceNumber).ToList(),
             
            }).ToList() ;

        }
        public async Task<InvoiceDTO> GetInvoiceByID(long invoiceID)
        {

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Invoice, InvoiceDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Selects all headers with this ID, with no OrderType or Posted filter, then keeps
            // only the first below.
            var Invoices = await _dataContext.Invoice.Where(x => x.ID == invoiceID).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql = new StringBuilder();
            sql.AppendLine("Select * from InvoiceItem Where InvoiceID = @p0");
            var strSql = sql.ToString();
            // The lines are queried by the ID that was passed in, before it is known whether a
            // header exists.
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql, invoiceID).ToListAsync();
            // FirstOrDefault gives null when no header matched, even if item rows were found.
            return Invoices.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                CustomerID = x.CustomerID,
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount,
                TaxAmount = x.TaxAmount,
                GrossAmount = x.GrossAmount,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = InvoiceLines.Where(b => b.InvoiceNumber == x.InvoiceNumber).ToList(),

            }).FirstOrDefault();
           

        }

        public async Task<List<InvoiceDTO>> GetInvoicesByCustomer(string accountRef)
        {

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Invoice, InvoiceDTO>();
            });
            IMapper mapper = new Mapper(config);
            // Only OrderType 0 to 2 headers for the account are returned.
            var invoices = await _dataContext.Invoice.Where(x => x.OrderType <= 2 && x.AccountRef == accountRef).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql = new StringBuilder();
            // The subquery selects lines for every invoice on the account, whatever its OrderType,
            // and the in-memory InvoiceNumber match narrows them to the returned headers.
            sql.AppendLine("Select * from InvoiceItem Where InvoiceID in (Select ID from Invoice where AccountRef = @p0)");
            var strSql = sql.ToString();
            // A null accountRef is sent to the SQL query as an empty string, while the LINQ filter
            // above compares against the original value.
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql, accountRef ?? string.Empty).ToListAsync();
            // This projection copies the same header fields as GetActiveInvoice except CustomerID,
            // so CustomerID stays at its default in the result.
            return invoices.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount,
                TaxAmount = x.TaxAmount,
                GrossAmount = x.GrossAmount,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = InvoiceLines.Where(b => b.InvoiceNumber == x.InvoiceNumber).ToList(),

            }).ToList();


        }
        /// <summary>
        /// Turns an OrderType code into a display label, for example 3 gives "Product Credit".
        /// Codes with no case, such as 10 or anything above 11, return an empty string.
        /// </summary>
        private string GetInvType(long? orderType)
        {
            string invType = string.Empty;
            // Reading .Value on a null orderType throws InvalidOperationException, so callers must
            // pass a value.
            switch (orderType.Value)
            {
                case 0:
                    invType= "Product Invoice";
                    break;
                case 1:
                    invType = "SOP Invoice";
                    break;
                case 2:
                    invType = "Service Invoice";
                    break;
                case 3:
                    invType = "Product Credit";
                    break;
                case 4:
                    invType = "Service Credit";
                    break;
                case 5:
                    invType = "Product Proforma";
                    break;
                case 6:
                    invType = "Product Quotation";
                    break;
                case 7:
                    invType = "Service Proforma";
                    break;
                case 8:
                    invType = "Service Quotation";
                    break;
                case 9:
                    invType = "SOP Quotation";
                    break;
                case 11:
                    invType = "SOP Proforma";
                    break;

            }
            return invType;
        }
       
        /// <summary>
        /// Returns invoices (OrderType 0 to 2) and then credits (OrderType 3 to 4) dated within the
        /// range, with credit amounts made negative. Both bounds are inclusive and compared as full
        /// DateTime values, so a dateTo at midnight excludes later times on that day.
        /// </summary>
        public async Task<List<InvoiceDTO>> GetInvoicesCreditsDateRange(DateTime dateFrom, DateTime dateTo)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Invoice, InvoiceDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Both bounds are applied in SQL for the headers, and the same mapper is reused for
            // the credit query below.
            var invoices = await _dataContext.Invoice.Where(x => x.OrderType <= 2 && x.InvoiceDate >= dateFrom && x.InvoiceDate <= dateTo).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql = new StringBuilder();
            // The line query only applies the lower date bound, so it can return lines for later
            // invoices. Matching by InvoiceID in memory keeps only lines whose header is in the
            // list.
            sql.AppendLine("Select * from InvoiceItem Where InvoiceID in (Select ID from Invoice where InvoiceDate >= @p0)");
            var strSql = sql.ToString();
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql, dateFrom).ToListAsync();
            // Each header gets a label from GetInvType and the lines whose InvoiceID equals its
            // ID.
            var invoicesDTO = invoices.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                InvoiceType = this.GetInvType(x.OrderType),
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount,
                TaxAmount = x.TaxAmount,
                GrossAmount = x.GrossAmount,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = InvoiceLines.Where(b => b.InvoiceID == x.ID).ToList(),

            }).ToList();

            // Credits are fetched separately so their amounts can be flipped. Because of the
            // OrderType filter, these headers never overlap with the invoice list above.
            var invoicesCredits = await _dataContext.Invoice.Where(x => x.OrderType >= 3 && x.OrderType <= 4 && x.InvoiceDate >= dateFrom && x.InvoiceDate <= dateTo).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql2 = new StringBuilder();
            // The columns are listed one by one so the amount columns can be negated and aliased
            // back to their own names, which keeps the by-name mapping to InvoiceItemDTO working.
            // Quantity, UnitPrice, DiscountAmount, FullNetAmount, NetValue, TaxValue and
            // GrossValue change sign. DiscountPercentage and the other columns keep theirs.
            sql2.AppendLine("SELECT ID ,InvoiceID ,StockID ,LineID,InvoiceNumber,JobNumber,StockCode,Description,Text,TextLine1,TextLine2,Quantity * -1 AS Quantity,UnitOfSale,UnitPrice * -1 AS UnitPrice,DiscountAmount * -1 AS DiscountAmount,DiscountPercentage,TaxCode,DeliveryDate,FullNetAmount * -1 AS FullNetAmount,NetValue * -1 AS NetValue,TaxValue * -1 AS TaxValue,GrossValue * -1 AS GrossValue,CreatedDate,ModifiedDate,Deleted,CompanyID  FROM InvoiceItem Where InvoiceID in (Select ID from Invoice where InvoiceDate >= @p0)");
            var strSql2 = sql2.ToString();
            var CreditLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql2, dateFrom).ToListAsync();
            // Header totals are negated to match the negated lines. For example, a credit with
            // NetAmount 120, TaxAmount 24 and GrossAmount 144 is returned as -120, -24 and -144.
            var invoicesCreditsDTO = invoicesCredits.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                InvoiceType = this.GetInvType(x.OrderType),
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount * -1,
                TaxAmount = x.TaxAmount * -1,
                GrossAmount = x.GrossAmount * -1,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = CreditLines.Where(b => b.InvoiceID == x.ID).ToList(),

            }).ToList();
            // Invoices come first in the result, followed by credits, each group in the order the
            // database returned it.
            return invoicesDTO.Concat(invoicesCreditsDTO).ToList();

        }

        public async Task<List<InvoiceDTO>> GetInvoicesDateRange(DateTime dateFrom, DateTime dateTo)
        {


            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Invoice, InvoiceDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Same filter as the invoice part of GetInvoicesCreditsDateRange: OrderType 0 to 2,
            // both dates inclusive. Credits are not included.
            var invoices = await _dataContext.Invoice.Where(x => x.OrderType <= 2  && x.InvoiceDate >= dateFrom && x.InvoiceDate <= dateTo).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql = new StringBuilder();
            sql.AppendLine("Select * from InvoiceItem Where InvoiceID in (Select ID from Invoice where InvoiceDate >= @p0)");
            var strSql = sql.ToString();
            // Only the lower date bound limits these lines. Extra lines are dropped by the
            // InvoiceID match in the projection below.
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql, dateFrom).ToListAsync();
            return invoices.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                InvoiceType = this.GetInvType(x.OrderType),
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount,
                TaxAmount = x.TaxAmount,
                GrossAmount = x.GrossAmount,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = InvoiceLines.Where(b => b.InvoiceID == x.ID).ToList(),

            }).ToList();
        }

        public async Task<List<InvoiceDTO>> GetAllDateRange(DateTime dateFrom, DateTime dateTo)
        {


            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Invoice, InvoiceDTO>();

            });
            IMapper mapper = new Mapper(config);
            // Uses the same OrderType 0 to 2 filter as GetInvoicesDateRange, so for the same dates
            // the two methods return the same invoices.
            var invoices = await _dataContext.Invoice.Where(x => x.OrderType <= 2 && x.InvoiceDate >= dateFrom && x.InvoiceDate <= dateTo).ProjectTo<InvoiceDTO>(mapper.ConfigurationProvider).ToListAsync();
            var sql = new StringBuilder();
            sql.AppendLine("Select * from InvoiceItem Where InvoiceID in (Select ID from Invoice where InvoiceDate >= @p0)");
            var strSql = sql.ToString();
            var InvoiceLines = await _dataContext.Database.SqlQuery<InvoiceItemDTO>(strSql, dateFrom).ToListAsync();
            return invoices.Select(x => new InvoiceDTO()
            {
                ID = x.ID,
                OrderType = x.OrderType,
                InvoiceType = this.GetInvType(x.OrderType),
                CurrencyID = x.CurrencyID,
                Currency = x.Currency,
                InvoiceNumber = x.InvoiceNumber,
                OrderNumber = x.OrderNumber,
                GDNNumber = x.GDNNumber,
                InvoiceCredit = x.InvoiceCredit,
                AccountRef = x.AccountRef,
                InvoiceDate = x.InvoiceDate,
                NetAmount = x.NetAmount,
                TaxAmount = x.TaxAmount,
                GrossAmount = x.GrossAmount,
                TakenBy = x.TakenBy,
                Posted = x.Posted,
                CreatedDate = x.CreatedDate,
                ModifiedDate = x.ModifiedDate,
                Printed = x.Printed,
                InvoiceItems = InvoiceLines.Where(b => b.InvoiceID == x.ID).ToList(),

            }).ToList();
        }


        public List<InvoiceVw> GetVwAllCustomerId(long customerId)
        {
            // Filters view rows by CustomerID through the base class and materialises them as view
            // entities, without DTO mapping.
            return base.GetVwAll(x => x.CustomerID == customerId).ToList();
        }



    }

}
