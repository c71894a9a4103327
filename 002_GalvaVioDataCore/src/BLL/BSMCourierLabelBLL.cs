/*
 * Reads and writes courier label rows (BSMCourrierLabel) and fills label details from sales
 * orders, customers, pick records and despatched-order records. Two contexts are in play: the
 * inherited helpers (GetAll, GetFirstOrDefault, Remove) work through the context handed to the
 * base constructor, while the other methods query and save through _dataContext. Each save here
 * goes through _dataContext.SaveChangesAsync, so it also writes any other pending changes on that
 * same context. The address methods only change the object passed in and save nothing themselves,
 * so a caller must persist the result with InsertLabel or UpdateCourierLabel.
 */
namespace Galvavio.Data.Core.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;
    using AutoMapper;
    using Galvavio.Common.DTO;
    using Galvavio.Data.Core.DAL;

    /// <summary>
    /// Courier Label Business Logic Layer Class
    /// </summary>
    public class BSMCourierLabelBLL : GalvavioEntityModel<BSMCourrierLabel>
    {
        /// <summary>
        /// Second context, kept for the life of this object; every direct query and every
        /// SaveChangesAsync call in the class goes through it.
        /// </summary>
        private GalvavioDataContext _dataContext;
        /// <summary>
        /// The base receives a newly constructed context, so it is a different object from the one
        /// assigned to _dataContext below, and entities loaded through one are not tracked by the
        /// other.
        /// </summary>
        public BSMCourierLabelBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// Get all Courier Label Entity List.
        /// </summary>
        /// <returns></returns>
        public async Task<List<BSMCourrierLabel>> GetListAll()
        {
            // Soft-deleted rows are left out; the filter is passed to the inherited GetAll and the
            // list is built asynchronously.
            return await GetAll(x => x.Deleted == false).ToListAsync();
        }

        /// <summary>
        /// Gets the to do asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<List<BSMCourrierLabel>> GetToDo()
        {
            // Labels still waiting to print: rows that are neither deleted nor yet marked printed.
            return await GetAll(x => x.Deleted == false && x.Printed == false).ToListAsync();
        }

        /// <summary>
        /// Get label by Id
        /// </summary>
        /// <param name="id">Entity ID.</param>
        /// <returns>
        /// Courier label entity
        /// </returns>
        private BSMCourrierLabel GetById(long id)
        {
            // Goes through the base context, not _dataContext, so the returned entity is not
            // tracked by the context the save methods use.
            BSMCourrierLabel label = GetFirstOrDefault(x => x.ID == id);
            return label;
        }

        /// <summary>
        /// Gets the asynchronous data transfer object.
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        /// <returns>Package quantity by order number</returns>
        public async Task<PackageQuantityDTO> GetDPDPackageQuantity(long orderNumber)
        {
            // Collects the live pick rows and despatched-order rows that carry this order number.
            List<BSMPick> pickQuery = await _dataContext.BSMPick.Where(x => x.OrderNumber == orderNumber && x.Deleted == false).ToListAsync();
            List<BSMDespatchedSOPOrder> dpatchQuery = await _dataContext.BSMDespatchedSOPOrder.Where(x => x.OrderNumber == orderNumber && x.Deleted == false).ToListAsync();

            // Gives the label lookup below its access to the two lists built from these queries.
            if (pickQuery != null || dpatchQuery != null)
            {
                // Every value in these lists equals orderNumber, so the Contains test below only
                // checks whether at least one pick or despatch row exists for the order.
                List<int> pickNumbers = pickQuery.Select(x => x.OrderNumber).ToList();
                List<int> despatchNumbers = dpatchQuery.Select(x => x.OrderNumber).ToList();
                // Example: order 5001 with one live pick row and a live label of 3 parcels returns
                // that label's ID and 3; with no pick or despatch rows both lists are empty and no
                // label matches.
                BSMCourrierLabel result = await _dataContext.BSMCourrierLabel.Where(x => x.OrderNumber == orderNumber
                    && x.Deleted == false
                    && (pickNumbers.Contains(x.OrderNumber) || despatchNumbers.Contains(x.OrderNumber)))
                    .FirstOrDefaultAsync();
                if (result != null)
                {
                    PackageQuantityDTO dto = new PackageQuantityDTO()
                    {
                        ID = result.ID,
                        NumberOfParcels = result.NumberOfParcels
                    };
                    return dto;
                }
            }

            // Null means no matching live label, or no live pick or despatch row for the order.
            return null;
        }

        /// <summary>
        /// Insert new label
        /// </summary>
        /// <param name="label">Label DTO.</param>
        /// <returns>Success if successful otherwise failure</returns>
        public async Task<CourierLabelDTO> InsertLabel(CourierLabelDTO label)
        {
            try
            {
                if (label != null)
                {
                    // The created date is stamped on the DTO before mapping, so both the saved row
                    // and the DTO returned to the caller carry it.
                    label.CreatedDate = await this.GetDateTime();
                    this._dataContext.BSMCourrierLabel.Add(Mapper.Map<BSMCourrierLabel>(label));
                }

                // When label is null nothing is added, so the result is null unless other pending
                // changes on the context get written. The DTO is returned as passed in, and the
                // new row's database ID is not copied back onto it.
                return await this._dataContext.SaveChangesAsync() > 0 ? label : null;
            }
            catch (System.Exception)
            {
                // Any failure during mapping or saving is swallowed and reported to the caller
                // only as null.
                return null;
            }
        }

        /// <summary>
        /// Updates the quantity.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <returns>Updated Quantity otherwise failure</returns>
        public async Task<PackageQuantityDTO> UpdateQuantity(PackageQuantityDTO label)
        {
            try
            {
                if (label != null)
                {
                    // Only NumberOfParcels is copied from the DTO; the label is looked up by its
                    // ID.
                    BSMCourrierLabel updated = await _dataContext.BSMCourrierLabel.Where(x => x.ID == label.ID).FirstOrDefaultAsync();
                    if (updated != null)
                    {
                        updated.NumberOfParcels = label.NumberOfParcels;
                    }
                }

                // Null is returned when nothing was written, for example when no label has that
                // ID.
                return await this._dataContext.SaveChangesAsync() > 0 ? label : null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Updates the courier label asynchronous.
        /// Insert new record if it doesnt exist.
        /// </summary>
        /// <param name="entity">The courier label.</param>
        /// <returns> Saved courier label </returns>
        public async Task<BSMCourrierLabel> UpdateCourierLabel(BSMCourrierLabel entity)
        {
            // Upsert keyed on ID: an existing row is overwritten field by field, otherwise the
            // passed entity itself becomes the new row.
            bool insert = false;

            if (entity != null)
            {
                BSMCourrierLabel selected = await _dataContext.BSMCourrierLabel.Where(x => x.ID == entity.ID).FirstOrDefaultAsync();
                if (selected == null)
                {
                    insert = true;
                    selected = entity;
                }
                else
                {
                    // Every listed field is overwritten, including Deleted and Printed, so the
                    // caller must send the complete state; ID and CreatedDate are left unchanged.
                    selected.AccountRef = entity.AccountRef;
                    selected.Address1 = entity.Address1;
                    selected.Address2 = entity.Address2;
                    selected.Address3 = entity.Address3;
                    selected.Address4 = entity.Address4;
                    selected.Address5 = entity.Address5;
                    selected.BatchReference = entity.BatchReference;
                    selected.ContactEmail = entity.ContactEmail;
                    selected.ContactName = entity.ContactName;
                    selected.ContactNumber = entity.ContactNumber;
                    selected.CountryCode = entity.CountryCode;
                    selected.Deleted = entity.Deleted;
                    selected.Name = entity.Name;
                    selected.NumberOfParcels = entity.NumberOfParcels;
                    selected.OrderNumber = entity.OrderNumber;
                    selected.ServiceCode = entity.ServiceCode;
                    selected.CustomerOrderNumber = entity.CustomerOrderNumber;
                    selected.SOPOrderID = entity.SOPOrderID;
                    selected.Printed = entity.Printed;
                    selected.PrintedDate = entity.PrintedDate;
                }
                if (insert)
                {
                    // New rows get local DateTime.Now, whereas InsertLabel takes its date from
                    // GetDateTime.
                    selected.CreatedDate = DateTime.Now;
                    _dataContext.BSMCourrierLabel.Add(selected);
                }
                // No try/catch here, so save errors reach the caller; the returned entity is the
                // tracked one.
                await _dataContext.SaveChangesAsync();

                return selected;

            }

            // Reached only for a null entity.
            return null;
        }

        /// <summary>
        /// Fills a label DTO's address and contact fields from its sales order (matched on
        /// SOPOrderID) and its customer (matched on AccountRef). The DTO is changed in place and
        /// also returned. If the order is not found, it comes back unchanged. A null label throws
        /// when the queries are built.
        /// </summary>
        public async Task<CourierLabelDTO> SetCourierLabelAddressFromSOPOrder(CourierLabelDTO label)
        {
            // addr and label are the same object, so every assignment below also changes the
            // caller's DTO.
            CourierLabelDTO addr = label;
            SOPOrder so = await _dataContext.SOPOrder.Where(x => x.ID == label.SOPOrderID).FirstOrDefaultAsync();
            Customer cust = await _dataContext.Customer.Where(x => x.AccountRef == label.AccountRef).FirstOrDefaultAsync();

            if (so != null)
            {
                // The delivery address is used only when both the delivery name and its first line
                // are filled in; otherwise the order's own name and invoice address lines are used.
                if (!string.IsNullOrEmpty(so.DeliveryName) && !string.IsNullOrEmpty(so.DeliveryAddress1))
                {
                    addr.SOPOrderID = so.ID;
                    addr.Name = so.DeliveryName;
                    addr.Address1 = so.DeliveryAddress1;
                    addr.Address2 = so.DeliveryAddress2;
                    addr.Address3 = so.DeliveryAddress3;
                    addr.Address4 = so.DeliveryAddress4;
                    addr.Address5 = so.DeliveryAddress5;
                }
                else
                {
                    addr.SOPOrderID = so.ID;
                    addr.Name = so.Name;
                    addr.Address1 = so.Address1;
                    addr.Address2 = so.Address2;
                    addr.Address3 = so.Address3;
                    addr.Address4 = so.Address4;
                    addr.Address5 = so.Address5;
                }

                // An order whose account has no Customer row, or a null CountryCode, leaves the
                // country code null.
                addr.CountryCode = cust?.CountryCode?.Trim();
                // GB is refined by the last address line. When Address5 starts with "BT" and has
                // more than two characters the code becomes "372", otherwise "826". Address5 equal
                // to "BT" alone therefore gets "826".
                if (addr.CountryCode == "GB")
                {
                    if (addr.Address5 != null && addr.Address5.Length > 2 && addr.Address5.Substring(0, 2) == "BT")
                    {
                        addr.CountryCode = "372"; // northen ireland
                    }
                    else
                    {

                        addr.CountryCode = "826"; //Great britain
                    }

                }
                else if (addr.CountryCode == "IE")
                {
                    addr.CountryCode = "372";
                    // Because label and addr are one object, this appends Address5 to Address4
                    // with no separator. For example, "Dublin" and "D02" become "DublinD02", and
                    // Address5 is then cleared.
                    addr.Address4 += label.Address5;
                    addr.Address5 = string.Empty;
                }

                // Contact details always come from the order, whichever address branch was taken;
                // email is null when the customer is missing.
                addr.ContactName = so.ContactName;
                addr.ContactNumber = so.CustomerTelephone;
                addr.CustomerOrderNumber = so.CustomerOrderNumber;
                addr.ContactEmail = cust?.EMail;
            }

            // Nothing here awaits a result. The DTO is wrapped in a completed task.
            return await Task.FromResult(addr);
        }

        public void Delete(BSMCourrierLabel entity)
        {
            // Delegates to the inherited Remove, which works on the base context rather than
            // _dataContext.
            Remove(entity);
        }

        /// <summary>
        /// Sets the DPD package details by order identifier.
        /// </summary>
        /// <param name="dpdPackage">The DPD package.</param>
        /// <returns>DPD package details</returns>
        public async Task SetDPDPackageDetailsBySOPOrderID(BSMCourrierLabel dpdPackage)
        {
            // Fills the passed label from order data without saving it. The despatched-order
            // record for the SOP order is preferred, and the SOP order is used only when no
            // despatched record exists.
            using (SOPOrderBLL sopOrderBll = new SOPOrderBLL())
            {
                using (BSMDespatchedSOPOrderBLL bsmDespatchedSOPOrderBll = new BSMDespatchedSOPOrderBLL())
                {
                    BSMDespatchedSOPOrder orderAddress = await bsmDespatchedSOPOrderBll.GetBySOPOrderId(dpdPackage.SOPOrderID);
                    if (orderAddress != null)
                    {
                        dpdPackage.AccountRef = orderAddress.AccountRef;
                        dpdPackage.BatchReference = orderAddress.BatchReference;
                        dpdPackage.OrderNumber = orderAddress.OrderNumber;
                        // Email and country code are cleared in both branches rather than looked
                        // up.
                        dpdPackage.ContactEmail = string.Empty;
                        dpdPackage.ContactName = orderAddress.ContactName;
                        dpdPackage.ContactNumber = orderAddress.CustomerTelephone;
                        dpdPackage.CountryCode = string.Empty;
                        dpdPackage.CustomerOrderNumber = orderAddress.CustomerOrderNumber;

                        // Set Customer Address
                        if (string.IsNullOrEmpty(orderAddress.DeliveryName))
                        {
                            dpdPackage.Name = orderAddress.Name;
                            dpdPackage.Address1 = orderAddress.Address1;
                            dpdPackage.Address2 = orderAddress.Address2;
                            dpdPackage.Address3 = orderAddress.Address3;
                            dpdPackage.Address4 = orderAddress.Address4;
                            dpdPackage.Address5 = orderAddress.Address5;
                        }
                        else
                        {
                            dpdPackage.Name = orderAddress.DeliveryName;
                            dpdPackage.Address1 = orderAddress.DeliveryAddress1;
                            dpdPackage.Address2 = orderAddress.DeliveryAddress2;
                            dpdPackage.Address3 = orderAddress.DeliveryAddress3;
                            dpdPackage.Address4 = orderAddress.DeliveryAddress4;
                            dpdPackage.Address5 = orderAddress.DeliveryAddress5;
                        }

                    }
                    else
                    {
                        // The result is used without a null check, so an ID that has neither a
                        // despatched record nor an order throws here.
                        SOPOrder orderSop = await sopOrderBll.GetById(dpdPackage.SOPOrderID);
                        dpdPackage.AccountRef = orderSop.AccountRef;
                        // A label built from the SOP order alone gets an empty batch reference.
                        dpdPackage.BatchReference = string.Empty;
                        dpdPackage.OrderNumber = orderSop.OrderNumber;
                        dpdPackage.ContactEmail = string.Empty;
                        dpdPackage.ContactName = orderSop.ContactName;
                        dpdPackage.ContactNumber = orderSop.CustomerTelephone;
                        dpdPackage.CountryCode = string.Empty;
                        dpdPackage.CustomerOrderNumber = orderSop.CustomerOrderNumber;

                        // Set Customer Address
                        if (string.IsNullOrEmpty(orderSop.DeliveryName))
                        {
                            dpdPackage.Name = orderSop.Name;
                            dpdPackage.Address1 = orderSop.Address1;
                            dpdPackage.Address2 = orderSop.Address2;
                            dpdPackage.Address3 = orderSop.Address3;
                            dpdPackage.Address4 = orderSop.Address4;
                            dpdPackage.Address5 = orderSop.Address5;
                        }
                        else
                        {
                            dpdPackage.Name = orderSop.DeliveryName;
                            dpdPackage.Address1 = orderSop.DeliveryAddress1;
                            dpdPackage.Address2 = orderSop.DeliveryAddress2;
                            dpdPackage.Address3 = orderSop.DeliveryAddress3;
                            dpdPackage.Address4 = orderSop.DeliveryAddress4;
                            dpdPackage.Address5 = orderSop.DeliveryAddress5;
                        }
                    }
                }
            }
        }
    }
}
