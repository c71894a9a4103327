/*
 * Reads and writes warehouse pallets and the bin-stock rows that tie each pallet to a bin, all
 * through one data context held by the instance. Pallets and bin-stock rows are soft-deleted with
 * a Deleted flag, and most lookups filter on it. Pallet lookups project entities to
 * WarehousePalletDTO with an AutoMapper configuration built on each call, and several of them
 * swallow exceptions and return null. InsertPallet saves the pallet before it adds the bin-stock
 * row. UpdatePalletOut and UpdatePalletLocation move a pallet out of stock and back in by flipping
 * those flags. Level-stock view queries filter by column, level or location name.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace GalvaVio.Core.BLL
{
    /// <summary>
    /// Every method here uses _dataContext, not the context passed to the base constructor.
    /// </summary>
    public class PalletBLL : GalvavioEntityModel<BSMWarehousePallet>
    {
        /// <summary>
        /// This one context serves every call on the instance, so entities it has loaded stay
        /// tracked and any later SaveChanges writes their pending edits too.
        /// </summary>
        private GalvavioDataContext _dataContext;
        public PalletBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        /// <summary>
        /// Returns the first non-deleted pallet with this UniqueID as a DTO. It returns null when
        /// none matches or when the query throws, because the exception is swallowed.
        /// </summary>
        public async Task<WarehousePalletDTO> GetPalletByUniqueID(string uniqueID)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehousePallet, WarehousePalletDTO>();
            });
            var mapper = new Mapper(config);
            WarehousePalletDTO entity = null;
            try
            {
                // ProjectTo turns the mapping into the query's select, so the filter runs on DTO
                // properties that must map by name to entity columns.
                entity = await _dataContext.BSMWarehousePallet.ProjectTo<WarehousePalletDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync(x => x.UniqueID == uniqueID && x.Deleted == false);
            }
            catch (Exception ex)
            {
            }
            return entity;
        }

        /// <summary>
        /// Runs synchronously and returns an empty list when no active bin has this column code.
        /// </summary>
        public List<BSMWarehouseBinVw> GetWarehouseBinsByColumn(string col)
        {
            return _dataContext.BSMWarehouseBinVw.Where(x => x.ColumnCode == col && x.Deleted == false).ToList();
        }

        /// <summary>
        /// A null pallet does nothing. DateCreated is set to the local current time, whatever the
        /// DTO holds. Any exception is rethrown to the caller.
        /// </summary>
        public async Task InsertPallet(WarehousePalletDTO pallet)
        {
            try
            {
                if (pallet != null)
                {
                    var palletToInsert = new BSMWarehousePallet()
                    {
                        UniqueID = pallet.UniqueID,
                        StockID = pallet.StockID,
                        StockCode = pallet.StockCode,
                        LotNumber = pallet.LotNumber,
                        ContentBarcode = pallet.ContentBarcode,
                        ExpDate = pallet.ExpDate,
                        DateIn = pallet.DateIn,
                        Quantity = pallet.Quantity,
                        DateCreated = DateTime.Now,
                        Deleted = pallet.Deleted
                    };
                    _dataContext.BSMWarehousePallet.Add(palletToInsert);
                    // Saving first lets palletToInsert.ID hold the database key that the bin-stock
                    // row needs. The two saves are separate, so if the bin-stock insert fails, the
                    // pallet stays saved without a bin.
                    await _dataContext.SaveChangesAsync();

                    // A bin-stock row is only created when the DTO names a bin.
                    if (pallet.BSMWarehouseBinID != null)
                    {
                        InsertBinStock(pallet, palletToInsert.ID, (long)pallet.BSMWarehouseBinID);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves synchronously as a separate SaveChanges call.
        /// </summary>
        public void InsertBinStock(WarehousePalletDTO pallet, long insertedPalletId, long binID)
        {
            if (pallet != null)
            {
                // An unknown binID gives a null bin, and bin.ID then throws
                // NullReferenceException.
                var bin = GetBinByID(binID);
                var binStock = new BSMWarehouseBinStock()
                {
                    StockID = pallet.StockID,
                    BSMWarehouseBinID = bin.ID,
                    BSMPalletID = insertedPalletId,
                    StockCode = pallet.StockCode,
                    Quantity = pallet.Quantity,
                };
                _dataContext.BSMWarehouseBinStock.Add(binStock);
                _dataContext.SaveChanges();
            }
        }

        /// <summary>
        /// Takes the first view row with this name, deleted rows included. It throws
        /// NullReferenceException when no row matches.
        /// </summary>
        public long GetBinIdByLoc(string loc)
        {
            return _dataContext.BSMWarehouseBinVw.Where(x => x.BinLocationName == loc).FirstOrDefault().ID;
        }

        /// <summary>
        /// Returns null when no bin has this ID.
        /// </summary>
        public BSMWarehouseBin GetBinByID(long id)
        {
            return _dataContext.BSMWarehouseBin.Where(x => x.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Returns the ID of the bin-stock row itself, not its BSMWarehouseBinID. Deleted rows are
        /// included, and it throws NullReferenceException when the pallet has no bin-stock row.
        /// </summary>
        public long GetBinIdByPallet(long palletId)
        {
            return _dataContext.BSMWarehouseBinStock.Where(x => x.BSMPalletID == palletId).FirstOrDefault().ID;
        }

        /// <summary>
        /// A non-null locCode selects by location name alone and ignores columnCode and binLevel.
        /// For example, ("A", 2) returns rows in column A at level 2, while ("A", 2, "X") returns
        /// rows for location X from any column. Each view row is copied field by field, and no
        /// match gives an empty list.
        /// </summary>
        public async Task<List<WarehouseLevelStockDTO>> CheckStockInBins(string columnCode, long binLevel, string locCode = null)
        {
            var list = new List<WarehouseLevelStockDTO>();
            if (locCode != null)
            {
                var data = await _dataContext.BSMWarehouseLevelStockVw.Where(x => x.BinLocationName == locCode).ToListAsync();
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        var dto = new WarehouseLevelStockDTO()
                        {
                            WarehouseBinStockID = item.WarehouseBinStockID,
                            WarehouseBinID = item.WarehouseBinID,
                            StockID = item.StockID,
                            PalletID = item.PalletID,
                            BinLocationName = item.BinLocationName,
                            ColumnCode = item.ColumnCode,
                            BinLevel = item.BinLevel,
                            BinSpace = item.BinSpace,
                            StockCode = item.StockCode,
                            Description = item.Description,
                            Quantity = item.Quantity,
                            UniqueID = item.UniqueID
                        };
                        list.Add(dto);
                    }
                }
            }
            else
            {
                var data = await _dataContext.BSMWarehouseLevelStockVw.Where(x => x.ColumnCode == columnCode && x.BinLevel == binLevel).ToListAsync();
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        var dto = new WarehouseLevelStockDTO()
                        {
                            WarehouseBinStockID = item.WarehouseBinStockID,
                            WarehouseBinID = item.WarehouseBinID,
                            StockID = item.StockID,
                            PalletID = item.PalletID,
                            BinLocationName = item.BinLocationName,
                            ColumnCode = item.ColumnCode,
                            BinLevel = item.BinLevel,
                            BinSpace = item.BinSpace,
                            StockCode = item.StockCode,
                            Description = item.Description,
                            Quantity = item.Quantity,
                            UniqueID = item.UniqueID
                        };
                        list.Add(dto);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns true when an active pallet already uses this UniqueID. A pallet that has gone
        /// out (Deleted true) does not count, so its UniqueID reads as free.
        /// </summary>
        public async Task<bool> CheckUniqueID(string uniqueID)
        {
            var pallet = await _dataContext.BSMWarehousePallet.Where(x => x.UniqueID == uniqueID && x.Deleted == false).FirstOrDefaultAsync();
            if (pallet != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts a pallet back in stock: it clears Deleted and DateOut, then points its bin-stock
        /// row at the new bin or creates one. The bin-stock step runs even when no pallet with that
        /// ID exists. A null Pallet or WarsehouseBin throws.
        /// </summary>
        public async Task UpdatePalletLocation(PalletLocationDTO locationData)
        {
            var pallet = await _dataContext.BSMWarehousePallet.FirstOrDefaultAsync(x => x.ID == locationData.Pallet.ID);
            if (pallet != null)
            {
                pallet.Deleted = false;
                pallet.DateOut = null;
                await _dataContext.SaveChangesAsync();
            }
            // This lookup ignores Deleted, so a soft-deleted row left by UpdatePalletOut is reused
            // and reactivated instead of being duplicated.
            var binStock = await _dataContext.BSMWarehouseBinStock.FirstOrDefaultAsync(x => x.BSMPalletID == locationData.Pallet.ID);
            if (binStock != null)
            {
                binStock.Deleted = false;
                binStock.BSMWarehouseBinID = locationData.WarsehouseBin.ID;
                await _dataContext.SaveChangesAsync();
            }
            else
            {
                var newBinStock = new BSMWarehouseBinStock();
                newBinStock.BSMPalletID = locationData.Pallet.ID;
                newBinStock.BSMWarehouseBinID = locationData.WarsehouseBin.ID;
                newBinStock.Deleted = false;
                newBinStock.Quantity = locationData.Pallet.Quantity;
                newBinStock.StockCode = locationData.Pallet.StockCode;
                newBinStock.StockID = locationData.Pallet.StockID;
                _dataContext.BSMWarehouseBinStock.Add(newBinStock);
                await _dataContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Does nothing when no pallet has this ID. Otherwise it stamps DateOut, soft-deletes the
        /// pallet, saves, and then soft-deletes its bin stock.
        /// </summary>
        public async Task UpdatePalletOut(WarehousePalletDTO pallet)
        {
            var entity = await _dataContext.BSMWarehousePallet.FirstOrDefaultAsync(x => x.ID == pallet.ID);
            if (entity != null)
            {
                entity.DateOut = DateTime.Now;
                entity.Deleted = true;
                await _dataContext.SaveChangesAsync();
                await DeleteBinStock(pallet);
            }
        }

        /// <summary>
        /// Marks only the first bin-stock row found for the pallet, deleted or not, and queries
        /// synchronously.
        /// </summary>
        public async Task DeleteBinStock(WarehousePalletDTO pallet)
        {
            var binStock = _dataContext.BSMWarehouseBinStock.FirstOrDefault(x => x.BSMPalletID == pallet.ID);
            if (binStock != null)
            {
                binStock.Deleted = true;
                await _dataContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Same lookup as GetPalletByUniqueID but matches only soft-deleted pallets, which are
        /// those marked out by UpdatePalletOut.
        /// </summary>
        public async Task<WarehousePalletDTO> GetDeletedPalletByUniqueID(string uniqueID)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehousePallet, WarehousePalletDTO>();
            });
            var mapper = new Mapper(config);
            WarehousePalletDTO entity = null;
            try
            {
                entity = await _dataContext.BSMWarehousePallet.ProjectTo<WarehousePalletDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync(x => x.UniqueID == uniqueID && x.Deleted == true);
            }
            catch (Exception ex)
            {
            }
            return entity;
        }

        /// <summary>
        /// Returns a pallet, not a bin, by chaining three lookups: active location by name, then
        /// the first active bin-stock row in that bin, then its active pallet. LocationName is
        /// filled from the view, and the result is null if any step finds nothing.
        /// </summary>
        public async Task<WarehousePalletDTO> GetBinByLocationCode(string locationCode)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehousePallet, WarehousePalletDTO>();
            });
            var mapper = new Mapper(config);
            WarehousePalletDTO entity = null;
            var location = _dataContext.BSMWarehouseBinVw.Where(x => x.BinLocationName == locationCode && x.Deleted == false).FirstOrDefault();
            if (location != null)
            {
                try
                {
                    var binStock = _dataContext.BSMWarehouseBinStock.Where(x => x.BSMWarehouseBinID == location.ID && x.Deleted == false).FirstOrDefault();
                    if (binStock != null)
                    {
                        entity = await _dataContext.BSMWarehousePallet.ProjectTo<WarehousePalletDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync(x => x.ID == binStock.BSMPalletID && x.Deleted == false);
                        // If the pallet is deleted, entity is null and this line throws. The catch
                        // swallows the exception, so null is returned.
                        entity.LocationName = location.BinLocationName;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return entity;
        }

        /// <summary>
        /// The pallet is found through an active bin-stock row, so a pallet with no active bin
        /// stock returns null even if it exists. The bin ID is copied from that row.
        /// </summary>
        public async Task<WarehousePalletDTO> GetPalletByID(long ID)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehousePallet, WarehousePalletDTO>();
            });
            var mapper = new Mapper(config);
            WarehousePalletDTO entity = null;
            var binStock = _dataContext.BSMWarehouseBinStock.Where(x => x.BSMPalletID == ID && x.Deleted == false).FirstOrDefault();
            if (binStock != null)
            {
                try
                {
                    entity = await _dataContext.BSMWarehousePallet.ProjectTo<WarehousePalletDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync(x => x.ID == binStock.BSMPalletID && x.Deleted == false);
                    entity.BSMWarehouseBinID = binStock.BSMWarehouseBinID;
                }
                catch (Exception ex)
                {
                }
            }
            return entity;
        }

        public async Task<WarehousePalletDTO> GetPalletByBinID(long binID)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehousePallet, WarehousePalletDTO>();
            });
            var mapper = new Mapper(config);
            WarehousePalletDTO entity = null;
            // With several active pallets in the bin, only the first row is used, and its order is
            // unspecified without an OrderBy.
            var binStock = _dataContext.BSMWarehouseBinStock.Where(x => x.BSMWarehouseBinID == binID && x.Deleted == false).FirstOrDefault();
            if (binStock != null)
            {
                try
                {
                    entity = await _dataContext.BSMWarehousePallet.ProjectTo<WarehousePalletDTO>(mapper.ConfigurationProvider).FirstOrDefaultAsync(x => x.ID == binStock.BSMPalletID && x.Deleted == false);
                    // A deleted or missing pallet makes entity null. The throw here is swallowed
                    // and null is returned.
                    entity.BSMWarehouseBinID = binStock.BSMWarehouseBinID;
                }
                catch (Exception ex)
                {
                }
            }
            return entity;
        }

        /// <summary>
        /// Returns the matching level-stock rows themselves, not counts.
        /// </summary>
        public async Task<List<WarehouseLevelStockDTO>> GetLevelCountByCode(string colCode)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseLevelStockVw, WarehouseLevelStockDTO>();
            });
            var mapper = new Mapper(config);

            // The column filter comes after ProjectTo, so it is written against the DTO and still
            // becomes part of the database query.
            return await _dataContext.BSMWarehouseLevelStockVw.ProjectTo<WarehouseLevelStockDTO>(mapper.ConfigurationProvider).Where(x => x.ColumnCode == colCode).ToListAsync();
        }
    }
}
