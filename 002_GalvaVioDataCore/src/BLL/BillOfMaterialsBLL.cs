/*
 * Reads bill-of-materials data with raw SQL over the BillOfMaterials, Stock and BSMTransaction
 * tables. Both queries first total, per component stock code, the quantity held by open build
 * transactions of other batches, then take free stock as in-stock minus allocated minus that
 * total. GetFinishedItemPotential reduces this to one figure per finished good;
 * GetActiveQtysByFinishedGoodCode returns the per-component detail.
 */
using Galvavio.Common.DTO;
using Galvavio.Common.Enums;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class BillOfMaterialsBLL : GalvavioEntityModel<BillOfMaterials>
    {
        private GalvavioDataContext _dataContext;

        public BillOfMaterialsBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Returns the smallest free stock among the finished good's undeleted components. E.g.
        /// components with 10 in stock, 2 allocated and 3 in other builds, and with 8, 0 and 0,
        /// give MIN(5, 8) = 5. Yields 0 when the code has no component rows.
        /// </summary>
        public async Task<double> GetFinishedItemPotential(string batchRef, string stockCode)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("WITH ActiveBuilds AS (SELECT	StockCode, SUM(Quantity) AS BuildQty FROM dbo.BSMTransaction");
            sb.AppendLine(" WHERE BaseTransactionID IS NOT NULL AND Deleted != 1 AND HasError != 1 AND POSTED != 1");
            // Builds count as open when they have a BaseTransactionID and are not deleted, errored
            // or posted; the current batch is left out, and since SQL's != is never true against
            // NULL, rows with no BatchReference are left out too.
            sb.AppendLine(" AND BatchReference != @batchRef GROUP BY StockCode)");
            sb.AppendLine(" Select Q1.MaxBuild from");

            sb.AppendLine("(SELECT BillOfMaterials.FinishedGoodCode, MIN(((Stock.QtyInStock - Stock.QtyAllocated) - ISNULL(ActiveBuilds.BuildQty,0))) as MaxBuild");
            sb.AppendLine("FROM dbo.BillOfMaterials");
            sb.AppendLine("Inner Join Stock on Stock.StockCode = BillOfMaterials.StockCode");
            sb.AppendLine("LEFT Join ActiveBuilds on ActiveBuilds.StockCode = BillOfMaterials.StockCode");
            sb.AppendLine("WHERE BillOfMaterials.Deleted != 1");
            sb.AppendLine("GROUP BY BillOfMaterials.FinishedGoodCode) as Q1");
            sb.AppendLine("Where Q1.FinishedGoodCode = @stockCode");

            string sqlCommand = sb.ToString();
            return await _dataContext.Database.SqlQuery<double>(sqlCommand,
                new SqlParameter("@batchRef", batchRef ?? string.Empty),
                new SqlParameter("@stockCode", stockCode ?? string.Empty)).FirstOrDefaultAsync();
        }

        /// <summary>
        /// One row per component, mapped by column name onto BillOfMaterialsDTO; QuantityRequired
        /// scales the BOM quantity, e.g. qtyRequired 4 with 2.5 per unit gives 10. Deleted BOM rows
        /// are not filtered here. Any failure returns null instead of throwing, so callers must
        /// tell null apart from an empty list.
        /// </summary>
        public async Task<List<BillOfMaterialsDTO>> GetActiveQtysByFinishedGoodCode(string batchReference, string stockcode, decimal qtyRequired)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine("WITH ActiveBuilds AS (SELECT	StockCode, SUM(Quantity) AS BuildQty FROM dbo.BSMTransaction");
                sb.AppendLine("WHERE BaseTransactionID IS NOT NULL AND Deleted != 1 AND HasError != 1 AND POSTED != 1");
                sb.AppendLine("AND BatchReference != @batchReference GROUP BY StockCode)");
                sb.AppendLine("SELECT BillOfMaterials.FinishedGoodCode, BillOfMaterials.StockCode as ComponentCode, Stock.Description as ComponentDescription,");
                sb.AppendLine("BillOfMaterials.Quantity as BuildQty, Stock.QtyInStock, Stock.QtyAllocated, ISNULL(ActiveBuilds.BuildQty,0) as InUseBuildQty,");
                sb.AppendLine("((Stock.QtyInStock - Stock.QtyAllocated) - ISNULL(ActiveBuilds.BuildQty,0)) as FreeStock, Stock.ID as StockID, (@qtyRequired * BillOfMaterials.Quantity) as QuantityRequired");
                sb.AppendLine("FROM dbo.BillOfMaterials");
                sb.AppendLine("Inner Join Stock on Stock.StockCode = BillOfMaterials.StockCode");
                sb.AppendLine("LEFT Join ActiveBuilds on ActiveBuilds.StockCode = BillOfMaterials.StockCode");
                sb.AppendLine("where FinishedGoodCode = @stockcode");

                string sqlCommand = sb.ToString();

                return await _dataContext.Database.SqlQuery<BillOfMaterialsDTO>(sqlCommand,
                    new SqlParameter("@batchReference", batchReference ?? string.Empty),
                    new SqlParameter("@qtyRequired", qtyRequired),
                    new SqlParameter("@stockcode", stockcode ?? string.Empty)).ToListAsync();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<List<string>> InsertDetectedWords(List<string> detected)
        {
            try
            {
                foreach (string w in detected)
                {
                }
                if ((await _dataContext.SaveChangesAsync()) > 0)
                {
                    return detected;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

    }
}
