/*
 * Reads purchase orders, their lines and outstanding-order views, and builds GRN summaries and
 * details, tracking whether each GRN has been printed. Order lookups use the base entity model or
 * LINQ over the stored _dataContext. GRN summaries come from raw SQL that joins GRN item rows to
 * suppliers and maps columns by name onto GRNSummaryDTO. UpdateGRNPrinted saves the printed flag
 * through that same context, which is what the GRNPrinted = 0 filter in GetUnPrintedGRN reads.
 */
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data.Entity;
using AutoMapper;

namespace Galvavio.Data.Core.BLL
{
    public class POPOrderBLL : GalvavioEntityModel<POPOrder>
    {
        private MapperConfiguration _config;
        private Mapper _mapper;
        GalvavioDataContext _dataContext;

        public POPOrderBLL()
            : base(new GalvavioDataContext())
        {
            // A second context instance, distinct from the one handed to the base, so entities
            // read through base.GetAll are not tracked by this one.
            _dataContext = GalvavioDataContext.CreateDataContext();
            // AutoMapper matches zPOPOrder properties onto POPOrder by name.
            _config = new MapperConfiguration(cfg => {
                cfg.CreateMap<zPOPOrder, POPOrder>();
            });
            _mapper = new Mapper(_config);
        }

        public async Task<List<POPOrder>> GetListAllPOs()
        {
            return await base.GetAll().ToListAsync();
        }

        public async Task<zPOPOrder> GetZPOByOrderNumber(int orderNumber)
        {
            // Returns null when no order has this number.
            return await _dataContext.zPOPOrder.Where(x => x.OrderNumber == orderNumber).FirstOrDefaultAsync();
        }

        public async Task<List<POPItem>> GetOrderLinesByOrderNumber(int orderNumber)
        {
            return await _dataContext.POPItem.Where(x => x.OrderNumber == orderNumber).ToListAsync();
        }

        public async Task<POPOrder> GetPOByID(long id)
        {
            // Returns null when no order has this id.
            return await base.GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }



        public async Task<List<OnOrderDTO>> GetOutstandingOrdersByStockCode(string stockCode)
        {
            // The projection is translated to SQL, so only these three columns are read from the
            // view; OrderNumber and OrderDate are unwrapped with .Value.
            return await _dataContext.BSMOutstandingPODetailsVw.Where(bop => bop.StockCode == stockCode)
                .Select(bop => new OnOrderDTO()
                {
                    OrderNumber = bop.OrderNumber.Value,
                    OrderDate = bop.OrderDate.Value,
                    OutstandingQty = bop.QtyOutstanding
                }).ToListAsync();
        }

        public async Task<List<GRNSummaryDTO>> GetGRNSummary()
        {
            // SqlQuery maps result columns onto GRNSummaryDTO by name, so these aliases must match
            // its property names. DISTINCT collapses item rows into one row per GRN header: three
            // items sharing order, GRN number, date and supplier give one summary row.
            StringBuilder grnSql = new StringBuilder();
            grnSql.AppendLine("SELECT DISTINCT ");
            grnSql.AppendLine("    GRN.ORDER_NUMBER ");
            grnSql.AppendLine("   ,GRN_NUMBER ");
            grnSql.AppendLine("   ,ACCOUNT_REF ");
            grnSql.AppendLine("   ,SUPPLIER_GRN_NUMBER ");
            grnSql.AppendLine("   ,GRN.DATE ");
            grnSql.AppendLine("   ,GRN.CompanyID ");
            grnSql.AppendLine("   ,PL.Name ");
            grnSql.AppendLine("   ,PL.Address1 ");
            grnSql.AppendLine("   ,PL.Address2 ");
            grnSql.AppendLine("   ,PL.Address3 ");
            grnSql.AppendLine("   ,PL.Address4 ");

            grnSql.AppendLine("FROM GRNItem GRN");
            // The inner join drops GRN items whose ACCOUNT_REF has no Supplier row.
            grnSql.AppendLine(" INNER JOIN Supplier PL on PL.AccountRef = GRN.ACCOUNT_REF");

            string sql = grnSql.ToString();

            return await _dataContext.Database.SqlQuery<GRNSummaryDTO>(sql).ToListAsync();
        }

        public async Task<List<GRNSummaryDTO>> GetGRNSummaryFromDate(string fromDate)
        {
            StringBuilder grnSql = new StringBuilder();
            grnSql.AppendLine("SELECT DISTINCT ");
            grnSql.AppendLine("    GRN.ORDER_NUMBER ");
            grnSql.AppendLine("   ,GRN_NUMBER ");
            grnSql.AppendLine("   ,ACCOUNT_REF ");
            grnSql.AppendLine("   ,SUPPLIER_GRN_NUMBER ");
            grnSql.AppendLine("   ,GRN.DATE ");
            grnSql.AppendLine("   ,GRN.CompanyID ");
            grnSql.AppendLine("   ,PL.Name ");
            grnSql.AppendLine("   ,PL.Address1 ");
            grnSql.AppendLine("   ,PL.Address2 ");
            grnSql.AppendLine("   ,PL.Address3 ");
            grnSql.AppendLine("   ,PL.Address4 ");

            grnSql.AppendLine("FROM GRNItem GRN ");
            grnSql.AppendLine(" INNER JOIN Supplier PL on PL.AccountRef = GRN.ACCOUNT_REF ");

            string sql = grnSql.ToString();

            // Every summary row is loaded first, because the date filter below runs in memory.
            List<GRNSummaryDTO> grnSummaries = await _dataContext.Database.SqlQuery<GRNSummaryDTO>(sql).ToListAsync();

            // fromDate must be eight digits in yyyyMMdd form; anything else throws
            // FormatException, and a null value throws on Trim, both after the query has already
            // run.
            DateTime selectedDate = DateTime.ParseExact(fromDate.Trim(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            // selectedDate is midnight, so rows from any time on that day or later are kept.
            return grnSummaries.Where(x => x.DATE >= selectedDate).ToList();
        }

        public async Task<GRNSummaryDTO> UpdateGRNPrinted(GRNSummaryDTO grn)
        {
            // The printed flag lives on each item row, so every row of the GRN is marked.
            List<GRNItem> grnItems = await _dataContext.GRNItem.Where(x => x.GRN_NUMBER == grn.GRN_NUMBER).ToListAsync();

            foreach (GRNItem item in grnItems)
            {
                item.GRNPrinted = true;
            }
			// One save covers all rows; when no rows match, nothing changes and grn is still
			// returned as passed in.
			await _dataContext.SaveChangesAsync();

            return grn;
        }

        public async Task<List<GRNSummaryDTO>> GetUnPrintedGRN()
        {
            StringBuilder grnSql = new StringBuilder();
            grnSql.AppendLine("SELECT DISTINCT ");
            grnSql.AppendLine("    GRN.ORDER_NUMBER ");
            grnSql.AppendLine("   ,GRN_NUMBER ");
            grnSql.AppendLine("   ,ACCOUNT_REF ");
            grnSql.AppendLine("   ,SUPPLIER_GRN_NUMBER ");
            grnSql.AppendLine("   ,GRN.DATE ");
            grnSql.AppendLine("   ,GRN.CompanyID ");
            grnSql.AppendLine("   ,PL.Name ");
            grnSql.AppendLine("   ,PL.Address1 ");
            grnSql.AppendLine("   ,PL.Address2 ");
            grnSql.AppendLine("   ,PL.Address3 ");
            grnSql.AppendLine("   ,PL.Address4 ");

            grnSql.AppendLine("FROM GRNItem GRN");
            grnSql.AppendLine(" INNER JOIN Supplier PL on PL.AccountRef = GRN.ACCOUNT_REF");
            // Filters item rows, so a GRN with only some rows printed still appears.
            grnSql.AppendLine(" WHERE GRNPrinted = 0");

            string sql = grnSql.ToString();

            return await _dataContext.Database.SqlQuery<GRNSummaryDTO>(sql).ToListAsync();
        }

        public async Task<List<GRNDetailDTO>> GetGRNDetail(int grnNumber)
        {
            StringBuilder grnSql = new StringBuilder();

            // The GRN number is passed as a parameter rather than concatenated into the text.
            grnSql.AppendLine("Select GRN.* from GRNItem GRN Where GRN.GRN_NUMBER = @grnNumber");

            string sql = grnSql.ToString();

            // GRN.* columns map onto GRNDetailDTO by name, one entry per item row.
            return await _dataContext.Database.SqlQuery<GRNDetailDTO>(sql, new SqlParameter("@grnNumber", grnNumber)).ToListAsync();
        }

        public async Task<List<BSMOutstandingPOsVw>> GetOutstandingPurchaseOrders()
        {
            // Only orders with at least one item, in ascending order number.
            return await _dataContext.BSMOutstandingPOsVw.Where(x => x.NoOfItems > 0).OrderBy(x => x.OrderNumber).ToListAsync();
        }

        public async Task<BSMOutstandingPOsVw> GetPurchaseOrderFromBarcodeAsync(int barcode)
        {
            // The barcode value is matched directly against OrderNumber; null when none matches.
            return await _dataContext.BSMOutstandingPOsVw.Where(x => x.OrderNumber == barcode).FirstOrDefaultAsync();
        }

        public async Task<List<BSMOutstandingPODetailsVw>> GetOutstandingPOPItemsByOrderID(long orderId)
        {
            return await _dataContext.BSMOutstandingPODetailsVw.Where(x => x.POPOrderID == orderId).ToListAsync();
        }
    }
}
