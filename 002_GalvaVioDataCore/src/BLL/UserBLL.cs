/*
 * Manages User records on the generic GalvavioEntityModel base. The list view is read by raw SQL
 * on a second data context, and other reads use base helpers. Writes copy the incoming fields onto
 * the stored row and save it through the base Update. Both UpdateUser and the Update override
 * insert the entity when no row has its ID. Delete never removes a row; it clears Enabled, which
 * hides the user from the admin lookup and from PIN login. Insert and update apply the same limits
 * to UserName and PIN.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using CoreBase.Validation;
using AutoMapper;

namespace Galvavio.Data.Core.BLL
{
    public class UserBLL : GalvavioEntityModel<User>
    {
        /// <summary>
        /// A context obtained from the static factory, separate from the instance handed to the
        /// base constructor; in this class only GetVwListAll queries through it.
        /// </summary>
        private GalvavioDataContext _dataContext;

        public UserBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<UserVwDTO>> GetVwListAll()
        {
            var sql = new StringBuilder();
            // The LEFT JOIN keeps users with no matching layout group, and their LayoutGroup comes
            // back null. SqlQuery fills UserVwDTO by column name, so the aliases must match its
            // property names.
            sql.AppendLine("Select U.ID, U.UserName, BL.Name as LayoutGroup, U.Enabled from [User] U");
            sql.AppendLine(" LEFT JOIN BSMLayoutGroup BL on BL.ID = U.LayoutGroupID;");

            return await _dataContext.Database.SqlQuery<UserVwDTO>(sql.ToString()).ToListAsync();
        }

        public async Task<List<User>> GetUsers()
        {
            return await GetAll().ToListAsync();
        }

        public async Task<List<User>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }

        public User GetFirstAdminUser()
        {
            return GetFirstOrDefault(x => x.Enabled == true && x.AdminUser == true);
        }

        public User LoginByPin(string pin)
        {
            // Only enabled users match, so a disabled account cannot log in even with the right
            // PIN.
            return GetFirstOrDefault(x => x.Enabled == true && x.PIN == pin);
        }

        public User GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }

        public async Task<User> UpdateUser(User entity)
        {
            // A null entity returns null without touching the database.
            if (entity == null)
            {
                return null;
            }

            var user = GetById(entity.ID);

            if (user == null)
            {
                // When no stored row has this ID, the entity is inserted as given.
                return Insert(entity);
            }

            // Each editable field is copied onto the row loaded by GetById, and that row is saved;
            // fields not listed keep their stored values.
            user.Enabled = entity.Enabled;
            user.UserName = entity.UserName;
            user.PIN = entity.PIN;
            user.AdminUser = entity.AdminUser;
            user.Delivery = entity.Delivery;
            user.Despatch = entity.Despatch;
            user.Issue = entity.Issue;
            user.PriceAdjust = entity.PriceAdjust;
            user.PurchaseOrder = entity.PurchaseOrder;
            user.Receipt = entity.Receipt;
            user.SalesOrder = entity.SalesOrder;
            user.StockTake = entity.StockTake;
            user.StockIn = entity.StockIn;
            user.StockOut = entity.StockOut;
            user.CreateCreditNote = entity.CreateCreditNote;
            user.CreateInvoice = entity.CreateInvoice;
            user.Timesheet = entity.Timesheet;
            user.LayoutGroupID = entity.LayoutGroupID;
            user.Email = entity.Email;
            user.EmailGDN = entity.EmailGDN;
            user.EmailGRN = entity.EmailGRN;
            user.HidePricing = entity.HidePricing;
            user.ViewBackOrders = entity.ViewBackOrders;
            user.SalesRep = entity.SalesRep;
            user.SalesRepEditPrice = entity.SalesRepEditPrice;

            return base.Update(user);
        }

        public override User Update(User entity)
        {
            var user = GetById(entity.ID);

            if (user == null)
            {
                return Insert(entity);
            }

            // This is the same copy as UpdateUser except for LayoutGroupID, SalesRep and
            // SalesRepEditPrice, which this path leaves at their stored values.
            user.Enabled = entity.Enabled;
            user.UserName = entity.UserName;
            user.PIN = entity.PIN;
            user.AdminUser = entity.AdminUser;
            user.Delivery = entity.Delivery;
            user.Despatch = entity.Despatch;
            user.Issue = entity.Issue;
            user.PriceAdjust = entity.PriceAdjust;
            user.PurchaseOrder = entity.PurchaseOrder;
            user.Receipt = entity.Receipt;
            user.SalesOrder = entity.SalesOrder;
            user.StockTake = entity.StockTake;
            user.StockIn = entity.StockIn;
            user.StockOut = entity.StockOut;
            user.CreateCreditNote = entity.CreateCreditNote;
            user.CreateInvoice = entity.CreateInvoice;
            user.Timesheet = entity.Timesheet;
            user.Email = entity.Email;
            user.EmailGDN = entity.EmailGDN;
            user.EmailGRN = entity.EmailGRN;
            user.HidePricing = entity.HidePricing;
            user.ViewBackOrders = entity.ViewBackOrders;

            return base.Update(user);
        }

        public void Delete(User entity)
        {
            var user = GetById(entity.ID);
            // This is a soft delete: the row stays and is only marked disabled, so GetById still
            // finds it afterwards.
            user.Enabled = false;
            base.Update(user);
        }

        public override void AddRulesForInsert()
        {
            // UserName must be non-blank and at most 50 characters. PIN must be non-blank and at
            // most 4 characters, so "1234" passes and "12345" fails.
            RulesForInsert(x => x.UserName).NotNullOrWhitespace().MaxLength(50);
            RulesForInsert(x => x.PIN).NotNullOrWhitespace().MaxLength(4);
        }

        public override void AddRulesForUpdate()
        {
            RulesForUpdate(x => x.UserName).NotNullOrWhitespace().MaxLength(50);
            RulesForUpdate(x => x.PIN).NotNullOrWhitespace().MaxLength(4);
        }
    }
}
