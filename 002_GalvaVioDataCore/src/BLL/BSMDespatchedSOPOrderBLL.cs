/*
 * Reads and writes despatched sales order records. LINQ lookups go through the base entity model,
 * while the print and email queues and bulk flag updates run raw SQL through _dataContext.
 * SaveDespatch upserts a record from a SaveDespatchDTO, keyed by batch reference and order number,
 * copying the sales order fields and resetting the despatch flags. Records then move through
 * printing and emailing by SetPrinted/SetEmailed or their SetAll variants. Delete only marks a
 * record, so most reads filter on Deleted and HasError.
 */
using Galvavio.Common.Exceptions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Data.Entity.ModelConfiguration;

namespace Galvavio.Data.Core.BLL
{
    public class BSMDespatchedSOPOrderBLL : GalvavioEntityModel<BSMDespatchedSOPOrder>
    {
        /// <summary>
        /// Used for raw SQL and the view set. It comes from CreateDataContext rather than being the
        /// instance passed to the base constructor, so raw SQL here and base reads and writes go
        /// through different context objects.
        /// </summary>
        GalvavioDataContext _dataContext;

        public BSMDespatchedSOPOrderBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMDespatchedSOPOrder>> GetListAll()
        {
            // The active queue is rows that are neither soft-deleted nor flagged with an error,
            // and the whole result is loaded into memory.
            return await base.GetAll(x => x.Deleted == false && x.HasError == false).ToListAsync();
        }

        /// <summary>
        /// Counts unprinted, active, error-free orders whose batch has a transaction by a user in
        /// the given layout group. The SQL must stay identical in its joins and filters to
        /// GetToPrint, or the count will not match that list's length.
        /// </summary>
        public async Task<int> GetCountToPrint(long layoutGroupID)
        {
            var query = new StringBuilder();
            // The subquery yields one row per distinct layout group, user and batch. An order
            // therefore joins once per matching user, so a batch touched by two users of the same
            // layout group yields the order twice and is counted twice. @p0 is bound positionally
            // to layoutGroupID.
            query.AppendLine(
                @"Select ID from BSMDespatchedSOPOrder BSO
INNER JOIN 
(Select U.LayoutGroupID, UserID, BatchReference from BSMTransaction 
INNER Join [User] U on U.ID = BSMTransaction.UserID
group by U.LayoutGroupID, UserID, BatchReference)
BSV on BSV.BatchReference = BSO.BatchReference AND BSV.LayoutGroupID = @p0
where BSO.BSMPrinted = 0 and BSO.Deleted = 0 and BSO.HasError = 0");

            var sql = query.ToString();
            // Only IDs are projected, so counting needs no entity mapping.
            return await _dataContext.Database.SqlQuery<long>(sql, layoutGroupID).CountAsync();
        }

        public async Task<List<BSMDespatchedSOPOrder>> GetToPrint(long layoutGroupID)
        {
            var query = new StringBuilder();
            // SELECT * also returns the subquery's columns. SqlQuery maps result columns onto
            // BSMDespatchedSOPOrder properties by name, and entities returned this way are not
            // tracked by the context.
            query.AppendLine(
                @"Select * from BSMDespatchedSOPOrder BSO
INNER JOIN 
(Select U.LayoutGroupID, UserID, BatchReference from BSMTransaction 
INNER Join [User] U on U.ID = BSMTransaction.UserID
group by U.LayoutGroupID, UserID, BatchReference)
BSV on BSV.BatchReference = BSO.BatchReference AND BSV.LayoutGroupID = @p0
where BSO.BSMPrinted = 0 and BSO.Deleted = 0 and BSO.HasError = 0");

            var sql = query.ToString();
            return await _dataContext.Database.SqlQuery<BSMDespatchedSOPOrder>(sql, layoutGroupID).ToListAsync();
        }

        public async Task<int> GetCountToEmail(long layoutGroupID)
        {
            var query = new StringBuilder();
            // This is the same join as the print count, filtered on BSMEmailed instead of
            // BSMPrinted. Keep it in step with GetToEmail.
            query.AppendLine(
                @"Select ID from BSMDespatchedSOPOrder BSO
INNER JOIN 
(Select U.LayoutGroupID, UserID, BatchReference from BSMTransaction 
INNER Join [User] U on U.ID = BSMTransaction.UserID
group by U.LayoutGroupID, UserID, BatchReference)
BSV on BSV.BatchReference = BSO.BatchReference AND BSV.LayoutGroupID = @p0
where BSO.BSMEmailed = 0 and BSO.Deleted = 0 and BSO.HasError = 0");

            var sql = query.ToString();
            return await _dataContext.Database.SqlQuery<long>(sql, layoutGroupID).CountAsync();
        }

        public async Task<List<BSMDespatchedSOPOrder>> GetToEmail(long layoutGroupID)
        {
            var query = new StringBuilder();
            // This is the email counterpart of GetToPrint, with the same per-user join
            // multiplicity and untracked results.
            query.AppendLine(
                @"Select * from BSMDespatchedSOPOrder BSO
INNER JOIN 
(Select U.LayoutGroupID, UserID, BatchReference from BSMTransaction 
INNER Join [User] U on U.ID = BSMTransaction.UserID
group by U.LayoutGroupID, UserID, BatchReference)
BSV on BSV.BatchReference = BSO.BatchReference AND BSV.LayoutGroupID = @p0
where BSO.BSMEmailed = 0 and BSO.Deleted = 0 and BSO.HasError = 0");

            var sql = query.ToString();
            return await _dataContext.Database.SqlQuery<BSMDespatchedSOPOrder>(sql, layoutGroupID).ToListAsync();
        }

        public async Task<List<BSMDespatchedSOPOrder>> GetListAllErrors()
        {
            // Error rows are those flagged HasError that are still not soft-deleted.
            return await base.GetAll(x => x.Deleted == false && x.HasError == true).ToListAsync();
        }

        public async Task<List<BSMDespatchedSOPOrderVw>> GetListAllPendingDespatch()
        {
            // Queries the view through _dataContext rather than the base. Pending means active,
            // error-free, and neither Despatched nor PostDespatch; SaveDespatch clears both flags,
            // so a re-saved order reappears here.
            return await _dataContext.BSMDespatchedSOPOrderVw.
                Where(x => x.Deleted == false && x.HasError == false && x.Despatched == false && x.PostDespatch == false).
                ToListAsync();
        }

        public async Task<List<BSMDespatchedSOPOrderVw>> GetListAllDespatched()
        {
            // Despatched orders are listed whether or not HasError is set.
            return await _dataContext.BSMDespatchedSOPOrderVw.
                Where(x => x.Deleted == false && x.Despatched == true).
                ToListAsync();
        }

        public async Task<BSMDespatchedSOPOrder> GetById(long id)
        {
            // Returns null when no row has that ID.
            return await base.GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }

        public async Task<List<BSMDespatchedSOPOrder>> GetListByOrderNumber(string orderNumber)
        {
            // Compares the order number's text form with the argument, so the caller must pass it
            // exactly as the number prints, e.g. "42" for order 42.
            return await base.GetAll(x => x.OrderNumber.ToString() == orderNumber).ToListAsync();
        }

        public async Task<BSMDespatchedSOPOrder> GetBySOPOrderId(long sopOrderId)
        {
            // Only the first match is returned, or null when there is none.
            return await base.GetAll(x => x.SOPOrderID == sopOrderId).FirstOrDefaultAsync();
        }

        public async Task<BSMDespatchedSOPOrder> GetByBatchReferenceAndOrderNumber(string batchReference, int orderNumber)
        {
            // This batch reference and order number pair is the key SaveDespatch uses to choose
            // between update and insert. It has no Deleted filter, so soft-deleted rows are found
            // too.
            return await base.GetAll(x => x.BatchReference == batchReference && x.OrderNumber == orderNumber).FirstOrDefaultAsync();
        }

        internal List<BSMDespatchedSOPOrder> GetPendingDespatchList(int orderNumber, string batchReference)
        {
            // Finds other active, error-free, undespatched records for the same order number whose
            // batch reference differs from batchReference ignoring case. The query runs
            // synchronously.
            return base.GetAll(x => batchReference.Equals(x.BatchReference, StringComparison.InvariantCultureIgnoreCase) == false &&
                x.OrderNumber == orderNumber &&
                x.Despatched == false &&
                x.Deleted == false &&
                x.HasError == false).
                ToList();
        }

        /// <summary>
        /// Upserts a record: one already stored for the batch and order number is overwritten,
        /// otherwise a new record gets CreatedDate. entity.SalesOrder must not be null, because its
        /// OrderNumber is read first.
        /// </summary>
        public async Task<bool> SaveDespatch(SaveDespatchDTO entity)
        {
            var found = await GetByBatchReferenceAndOrderNumber(entity.BatchReference, entity.SalesOrder.OrderNumber);
            var dateTimeNow = GalvavioDataContext.GetDateTime();
            var update = true;

            if (found == null)
            {
                update = false;
                found = new BSMDespatchedSOPOrder();
                found.CreatedDate = dateTimeNow;
            }

            // The field copy sets BSMPrinted to false, so the caller's Printed value must be
            // applied after it to take effect. HasError and BSMEmailed keep whatever value the
            // record already had.
            found = await SetDespatchSOPOrderFields(found, entity);
            found.BSMPrinted = entity.Printed;
            // Clearing PostDespatch, Despatched and PostPending puts the record back into the
            // pending-despatch set, even if it was despatched before.
            found.PostDespatch = false;
            found.Despatched = false;
            found.PostPending = false;

            if (update)
            {
                this.Update(found);
            }
            else
            {
                this.Insert(found);
            }

            // Always returns true; failures surface only as exceptions from the calls above.
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Copies each sales order field shown onto the record, stamps ModifiedDate, and sets
        /// CompanyID from AppSettings. It clears Deleted, which revives a soft-deleted record found
        /// by the lookup. It mutates and returns the same instance it was given.
        /// </summary>
        private async Task<BSMDespatchedSOPOrder> SetDespatchSOPOrderFields(BSMDespatchedSOPOrder despachedSOPOrder, SaveDespatchDTO entity)
        {
            despachedSOPOrder.BSMPrinted = false;
            despachedSOPOrder.BatchReference = entity.BatchReference;
            despachedSOPOrder.SOPOrderID = entity.SalesOrder.ID;
            despachedSOPOrder.OrderNumber = entity.SalesOrder.OrderNumber;
            despachedSOPOrder.OrderTypeCode = entity.SalesOrder.OrderTypeCode;
            despachedSOPOrder.OrderOrQuote = entity.SalesOrder.OrderOrQuote;
            despachedSOPOrder.OrderDate = entity.SalesOrder.OrderDate;
            despachedSOPOrder.DespatchDate = entity.DespatchDate;
            despachedSOPOrder.AllocatedStatusCode = entity.SalesOrder.AllocatedStatusCode;
            despachedSOPOrder.AllocatedStatus = entity.SalesOrder.AllocatedStatus;
            despachedSOPOrder.DespatchStatusCode = entity.SalesOrder.DespatchStatusCode;
            despachedSOPOrder.DespatchStatus = entity.SalesOrder.DespatchStatus;
            despachedSOPOrder.AccountRef = entity.SalesOrder.AccountRef;
            despachedSOPOrder.Name = entity.SalesOrder.Name;
            despachedSOPOrder.Address1 = entity.SalesOrder.Address1;
            despachedSOPOrder.Address2 = entity.SalesOrder.Address2;
            despachedSOPOrder.Address3 = entity.SalesOrder.Address3;
            despachedSOPOrder.Address4 = entity.SalesOrder.Address4;
            despachedSOPOrder.Address5 = entity.SalesOrder.Address5;
            despachedSOPOrder.CAddress1 = entity.SalesOrder.CAddress1;
            despachedSOPOrder.CAddress2 = entity.SalesOrder.CAddress2;
            despachedSOPOrder.CAddress3 = entity.SalesOrder.CAddress3;
            despachedSOPOrder.CAddress4 = entity.SalesOrder.CAddress4;
            despachedSOPOrder.CAddress5 = entity.SalesOrder.CAddress5;
            despachedSOPOrder.DeliveryName = entity.SalesOrder.DeliveryName;
            despachedSOPOrder.DeliveryAddress1 = entity.SalesOrder.DeliveryAddress1;
            despachedSOPOrder.DeliveryAddress2 = entity.SalesOrder.DeliveryAddress2;
            despachedSOPOrder.DeliveryAddress3 = entity.SalesOrder.DeliveryAddress3;
            despachedSOPOrder.DeliveryAddress4 = entity.SalesOrder.DeliveryAddress4;
            despachedSOPOrder.DeliveryAddress5 = entity.SalesOrder.DeliveryAddress5;
            despachedSOPOrder.VatRegNumber = entity.SalesOrder.VatRegNumber;
            despachedSOPOrder.InvoiceNumber = entity.SalesOrder.InvoiceNumber;
            despachedSOPOrder.InvoiceNumberNumeric = entity.SalesOrder.InvoiceNumberNumeric;
            despachedSOPOrder.ContactName = entity.SalesOrder.ContactName;
            despachedSOPOrder.TakenBy = entity.SalesOrder.TakenBy;
            despachedSOPOrder.CustomerOrderNumber = entity.SalesOrder.CustomerOrderNumber;
            despachedSOPOrder.CustomerTelephone = entity.SalesOrder.CustomerTelephone;
            despachedSOPOrder.Notes1 = entity.SalesOrder.Notes1;
            despachedSOPOrder.Notes2 = entity.SalesOrder.Notes2;
            despachedSOPOrder.Notes3 = entity.SalesOrder.Notes3;
            despachedSOPOrder.CustomerDiscountRate = entity.SalesOrder.CustomerDiscountRate;
            despachedSOPOrder.ItemsNet = entity.SalesOrder.ItemsNet;
            despachedSOPOrder.ItemsTax = entity.SalesOrder.ItemsTax;
            despachedSOPOrder.ItemsGross = entity.SalesOrder.ItemsGross;
            despachedSOPOrder.CourierNumber = entity.SalesOrder.CourierNumber;
            despachedSOPOrder.CourierName = entity.SalesOrder.CourierName;
            despachedSOPOrder.Consignment = entity.SalesOrder.Consignment;
            despachedSOPOrder.CarriageNominalCode = entity.SalesOrder.CarriageNominalCode;
            despachedSOPOrder.CarriageTaxCode = entity.SalesOrder.CarriageTaxCode;
            despachedSOPOrder.CarriageDeptNumber = entity.SalesOrder.CarriageDeptNumber;
            despachedSOPOrder.CarriageDeptName = entity.SalesOrder.CarriageDeptName;
            despachedSOPOrder.CarriageNet = entity.SalesOrder.CarriageNet;
            despachedSOPOrder.CarriageTax = entity.SalesOrder.CarriageTax;
            despachedSOPOrder.CarriageGross = entity.SalesOrder.CarriageGross;
            despachedSOPOrder.InvoiceNet = entity.SalesOrder.InvoiceNet;
            despachedSOPOrder.InvoiceTax = entity.SalesOrder.InvoiceTax;
            despachedSOPOrder.InvoiceGross = entity.SalesOrder.InvoiceGross;
            despachedSOPOrder.Currency = entity.SalesOrder.Currency;
            despachedSOPOrder.CurrencyType = entity.SalesOrder.CurrencyType;
            despachedSOPOrder.Printed = entity.SalesOrder.Printed;
            despachedSOPOrder.PrintedCode = entity.SalesOrder.PrintedCode;
            despachedSOPOrder.DunsNumber = entity.SalesOrder.DunsNumber;
            despachedSOPOrder.ProjectID = entity.SalesOrder.ProjectID;
            despachedSOPOrder.ModifiedDate = GalvavioDataContext.GetDateTime();
            despachedSOPOrder.Deleted = false;
            despachedSOPOrder.CompanyID = AppSettings.CompanyID;

            return await Task.FromResult(despachedSOPOrder);
        }

        /// <summary>
        /// Performs a soft delete: the row stays stored, but Deleted makes the listing and queue
        /// queries skip it.
        /// </summary>
        public void Delete(BSMDespatchedSOPOrder entity)
        {
            entity.Deleted = true;
            entity.ModifiedDate = GalvavioDataContext.GetDateTime();
            this.Update(entity);
        }

        /// <summary>
        /// Marks one record printed and returns whatever Update returns; the work is synchronous
        /// and wrapped in a completed task.
        /// </summary>
        public async Task<BSMDespatchedSOPOrder> SetPrinted(BSMDespatchedSOPOrder entity)
        {
            entity.BSMPrinted = true;
            entity.ModifiedDate = GalvavioDataContext.GetDateTime();
            return await Task.FromResult(this.Update(entity));
        }

        public async Task<BSMDespatchedSOPOrder> SetEmailed(BSMDespatchedSOPOrder entity)
        {
            entity.BSMEmailed = true;
            entity.ModifiedDate = GalvavioDataContext.GetDateTime();
            return await Task.FromResult(this.Update(entity));
        }

        /// <summary>
        /// Flags every active, error-free, unemailed row in one statement across all layout groups,
        /// unlike the layout-group-filtered GetToEmail. The returned true carries no affected-row
        /// count.
        /// </summary>
        public async Task<bool> SetAllEmailed()
        {
            var sql = string.Format("Update BSMDespatchedSOPOrder Set BSMEmailed = 1 where BSMEmailed = 0 and Deleted = 0 and HasError = 0;");
            await _dataContext.Database.ExecuteSqlCommandAsync(sql);

            return await Task.FromResult(true);
        }

        public async Task<bool> SetAllPrinted()
        {
            // Works like SetAllEmailed for the print flag; rows saved between a GetToPrint call
            // and this one are marked as well.
            var sql = string.Format("Update BSMDespatchedSOPOrder Set BSMPrinted = 1 where BSMPrinted = 0 and Deleted = 0 and HasError = 0");

            await _dataContext.Database.ExecuteSqlCommandAsync(sql);

            return await Task.FromResult(true);
        }
    }
}
