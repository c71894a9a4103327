/*
 * Keeps a stock item's traceability-settings row in step with what the caller sends.
 * SaveTraceableItemSetting looks the row up by StockID, then inserts, updates or deletes it
 * depending on whether any of the six tracking flags is set. The update path goes through the
 * overridden Update, which fetches the row by StockID again and copies the tracking and serial
 * fields before calling the base Update. Reads use the base GetAll and GetFirstOrDefault helpers,
 * filtered on StockID.
 */
using AutoMapper;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    /// <summary>
    ///     A data model for the BSMTraceableItemSetting class.
    /// </summary>
    public class BSMTraceableItemSettingBLL : GalvavioEntityModel<BSMTraceableItemSetting>
    {
        #region Constructor(s)
        /// <summary>
        /// Set from CreateDataContext, so this is a second context, separate from the new
        /// GalvavioDataContext handed to the base class; the queries in this class go through the
        /// base helpers, not this field.
        /// </summary>
        private GalvavioDataContext _dataContext;

        public BSMTraceableItemSettingBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        #endregion

        #region 'Get' Members
        /// <summary>
        ///     Get a List of all BSM Settings.
        /// </summary>
        public List<BSMTraceableItemSetting> GetListAll()
        {
            // Materialises every row the base GetAll returns, with no filter.
            return GetAll().ToList();
        }

        /// <summary>
        ///     Get the BSM Traceable Item Setting for a stock item.
        /// </summary>
        public async Task<BSMTraceableItemSetting> GetSettingsByStockID(long stockid)
        {
            // Returns the first row whose StockID matches, or null when none does; asynchronous
            // counterpart of GetByStockID.
            return await GetAll(x => x.StockID == stockid).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Synchronous lookup shared by the save path and the Update override; yields null when the
        /// stock item has no settings row.
        /// </summary>
        private BSMTraceableItemSetting GetByStockID(long stockid)
        {
            return GetFirstOrDefault(x => x.StockID == stockid);
        }

        #endregion

        #region 'Post' Members

        /// <summary>
        /// Picks one of four outcomes from two facts: whether a row exists, and whether every
        /// tracking flag is off. It then returns the row as re-read afterwards. The method contains
        /// no await, so it runs to completion synchronously and the returned task is already
        /// finished.
        /// </summary>
        public async Task<BSMTraceableItemSetting> SaveTraceableItemSetting(BSMTraceableItemSetting entity)
        {
            try
            {
                bool shouldDelete = false;
                var currentTraceableItemSettings = GetByStockID(entity.StockID);

                // A setting with all six flags false carries no tracking, so it is removed rather
                // than stored. SerialLength, the serial prefixes and WarrantyLength play no part
                // in this test. For example, ExpiryDate true with the rest false keeps the row,
                // while all six false marks it for deletion.
                if (!entity.ExpiryDate && !entity.SerialTracked && !entity.LotTracked && !entity.TrackOnDespatch && !entity.TrackOnReceipt && !entity.MixedProduct)
                {
                    shouldDelete = true;
                }

                if (currentTraceableItemSettings == null)
                {
                    // With no existing row and all flags off, nothing is written and the final
                    // lookup returns null.
                    if (!shouldDelete)
                    {
                        // A fresh entity is built rather than inserting the argument itself,
                        // copying StockID, StockCode and every tracking and serial field.
                        currentTraceableItemSettings = new BSMTraceableItemSetting()
                        {
                            StockID = entity.StockID,
                            StockCode = entity.StockCode,
                            LotTracked = entity.LotTracked,
                            SerialTracked = entity.SerialTracked,
                            ExpiryDate = entity.ExpiryDate,
                            TrackOnDespatch = entity.TrackOnDespatch,
                            TrackOnReceipt = entity.TrackOnReceipt,
                            MixedProduct = entity.MixedProduct,
                            SerialLength = entity.SerialLength,
                            SerialStartsWith = entity.SerialStartsWith,
                            SerialRemoveStart = entity.SerialRemoveStart,
                            SerialRemoveEnd = entity.SerialRemoveEnd,
                            WarrantyLength = entity.WarrantyLength
                        };

                        base.Insert(currentTraceableItemSettings);
                    }
                }
                else
                {
                    if (shouldDelete)
                    {
                        // Goes through the public Delete wrapper, which passes the looked-up row
                        // to the base Remove.
                        Delete(currentTraceableItemSettings);
                    }
                    else
                    {
                        // Copies onto the looked-up row, including StockCode. The Update override
                        // called next copies the tracking and serial fields again but leaves
                        // StockID and StockCode alone.
                        currentTraceableItemSettings.StockID = entity.StockID;
                        currentTraceableItemSettings.StockCode = entity.StockCode;
                        currentTraceableItemSettings.LotTracked = entity.LotTracked;
                        currentTraceableItemSettings.SerialTracked = entity.SerialTracked;
                        currentTraceableItemSettings.ExpiryDate = entity.ExpiryDate;
                        currentTraceableItemSettings.TrackOnDespatch = entity.TrackOnDespatch;
                        currentTraceableItemSettings.TrackOnReceipt = entity.TrackOnReceipt;
                        currentTraceableItemSettings.MixedProduct = entity.MixedProduct;
                        currentTraceableItemSettings.SerialLength = entity.SerialLength;
                        currentTraceableItemSettings.SerialStartsWith = entity.SerialStartsWith;
                        currentTraceableItemSettings.SerialRemoveStart = entity.SerialRemoveStart;
                        currentTraceableItemSettings.SerialRemoveEnd = entity.SerialRemoveEnd;
                        currentTraceableItemSettings.WarrantyLength = entity.WarrantyLength;
                        Update(currentTraceableItemSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and passed on to the caller.
                NlogHelper.LoggerAccesor.Error(ex, "SaveTraceableItemSetting");
                // The bare throw keeps the original stack trace, and the final lookup below is
                // skipped.
                throw;
            }

            // Re-reads by StockID so the caller gets the row as stored after the insert, update or
            // delete, not the argument it sent.
            return GetByStockID(entity.StockID);
        }

        /// <summary>
        /// Update traceableItemSetting
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override BSMTraceableItemSetting Update(BSMTraceableItemSetting entity)
        {
            // Precondition: a row must exist for entity.StockID; otherwise the lookup returns null
            // and the first assignment throws NullReferenceException. The row is matched by
            // StockID, not by the argument's ID.
            var bsmTraceableItemSettings = GetByStockID(entity.StockID);
            bsmTraceableItemSettings.LotTracked = entity.LotTracked;
            bsmTraceableItemSettings.SerialTracked = entity.SerialTracked;
            bsmTraceableItemSettings.ExpiryDate = entity.ExpiryDate;
            bsmTraceableItemSettings.MixedProduct = entity.MixedProduct;
            bsmTraceableItemSettings.TrackOnDespatch = entity.TrackOnDespatch;
            bsmTraceableItemSettings.TrackOnReceipt = entity.TrackOnReceipt;
            bsmTraceableItemSettings.SerialLength = entity.SerialLength;
            bsmTraceableItemSettings.SerialStartsWith = entity.SerialStartsWith;
            bsmTraceableItemSettings.SerialRemoveStart = entity.SerialRemoveStart;
            bsmTraceableItemSettings.SerialRemoveEnd = entity.SerialRemoveEnd;
            bsmTraceableItemSettings.WarrantyLength = entity.WarrantyLength;
            // StockID and StockCode are not copied here, so a direct caller cannot change them
            // through this override; the base Update receives the looked-up row, not the argument.
            return base.Update(bsmTraceableItemSettings);
        }

        /// <summary>
        /// Remove BSM TraceableItemSetting
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(BSMTraceableItemSetting entity)
        {
            // Public wrapper that hands the row to the base Remove; SaveTraceableItemSetting uses
            // it when all flags are off.
            Remove(entity);
        }

        #endregion
    }
}
