/*
 * Reads and records warehouse bin data. Existence checks count matching BSMWarehouseBin rows, and
 * InsertBinActivity maps a DTO onto a new activity row and saves it. The remaining lookups query
 * the bin and level-stock views. Each lookup builds a fresh AutoMapper configuration and uses
 * ProjectTo, so the mapping becomes part of the SQL and only DTO columns are fetched. Query errors
 * in the lookups are swallowed, and the caller gets a default value instead of an exception; which
 * default differs by method. All database work goes through a context obtained separately from the
 * one given to the base.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System.Data.Entity;
using AutoMapper;
using AutoMapper.QueryableExtensions;

namespace Galvavio.Data.Core.BLL
{
    public class WarehouseBinBLL : GalvavioEntityModel<BSMWarehouseBin>
    {
        private GalvavioDataContext _dataContext;

        public WarehouseBinBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<bool> CheckColumnCodeExists(string colCode)
        {
            // Counts every matching row and returns true for one or more, so duplicate column
            // codes still give true.
            var result = await _dataContext.BSMWarehouseBin.Where(x => x.ColumnCode == colCode).CountAsync();
            return result > 0;
        }

        public async Task<bool> CheckBinCodeExists(string locCode)
        {
            var result = await _dataContext.BSMWarehouseBin.Where(x => x.BinLocationName == locCode).CountAsync();
            return result > 0;
        }

        /// <summary>
        /// A null activity is ignored. A mapping or save failure reaches the caller.
        /// </summary>
        public async Task InsertBinActivity(BinActivityDTO activity)
        {
            try
            {
                // This is rebuilt on each call; CreateMap copies same-named members from the DTO
                // to the entity.
                var config = new MapperConfiguration(cfg =>
                {
                    cfg.CreateMap<BinActivityDTO, BSMWarehouseBinActivity>();
                });

                IMapper mapper = new Mapper(config);

                if (activity != null)
                {
                    var binActivity = mapper.Map<BSMWarehouseBinActivity>(activity);

                    _dataContext.BSMWarehouseBinActivity.Add(binActivity);
                    // SaveChangesAsync commits everything pending on _dataContext; the other
                    // methods here only read through it, so that is the added activity.
                    await _dataContext.SaveChangesAsync();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<WarehouseBinDTO> GetWarehouseBinByID(long id)
        {
            // Starts as an empty DTO, which is returned if the query throws. If the query runs but
            // finds no bin with this ID, FirstOrDefaultAsync yields null. A caller therefore gets
            // null for not found and a blank DTO for a failed query.
            WarehouseBinDTO bin = new WarehouseBinDTO();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseBinVw, WarehouseBinDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                // The Where runs on the projected DTO, and EF translates it back to the view's
                // column, so the filtering still happens in SQL.
                bin = await _dataContext.BSMWarehouseBinVw.ProjectTo<WarehouseBinDTO>(mapper.ConfigurationProvider).Where(x=>x.ID==id).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }

            return bin;
        }


        public async Task<WarehouseBinDTO> GetWarehouseBinByLocationCode(string locationCode)
        {
            WarehouseBinDTO bin = new WarehouseBinDTO();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseBinVw, WarehouseBinDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                // Matches on location name; if several bins share it, only the first row returned
                // is kept.
                bin = await _dataContext.BSMWarehouseBinVw.ProjectTo<WarehouseBinDTO>(mapper.ConfigurationProvider).Where(x => x.BinLocationName == locationCode).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }

            return bin;
        }

        public async Task<WarehouseBinDTO> GetWarehouseBinByColumnAndLevel(string col,int binLevel )
        {
            WarehouseBinDTO bin = new WarehouseBinDTO();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseBinVw, WarehouseBinDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                // Column code and level must both match, for example column "A" at level 2. The
                // null-versus-empty-DTO outcome is the same as in GetWarehouseBinByID.
                bin = await _dataContext.BSMWarehouseBinVw.ProjectTo<WarehouseBinDTO>(mapper.ConfigurationProvider).Where(x => x.ColumnCode == col && x.BinLevel == binLevel).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }

            return bin;
        }

        public async Task<WarehouseLevelStockDTO> GetWarehouseBinStockByBinID(long id)
        {
            WarehouseLevelStockDTO bin = new WarehouseLevelStockDTO();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseLevelStockVw, WarehouseLevelStockDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                // Keeps only the first level-stock row for the bin;
                // GetWarehouseBinStockListByBinID returns every row for the same filter.
                bin = await _dataContext.BSMWarehouseLevelStockVw.ProjectTo<WarehouseLevelStockDTO>(mapper.ConfigurationProvider).Where(x => x.WarehouseBinID == id).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }

            return bin;
        }

        public async Task<WarehouseLevelStockDTO> GetWarehouseBinStockByPalletID(long id)
        {
            WarehouseLevelStockDTO bin = new WarehouseLevelStockDTO();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseLevelStockVw, WarehouseLevelStockDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                // Filters on pallet instead of bin. No match gives null, and a failed query gives
                // the empty DTO.
                bin = await _dataContext.BSMWarehouseLevelStockVw.ProjectTo<WarehouseLevelStockDTO>(mapper.ConfigurationProvider).Where(x => x.PalletID == id).FirstOrDefaultAsync();
            }
            catch (Exception)
            {
            }

            return bin;
        }

        public async Task<System.Collections.Generic.List<WarehouseLevelStockDTO>> GetWarehouseBinStockListByLocationCode(string locationCode)
        {
            // Starts null, unlike the other list methods, so a failed query leaves it null.
            System.Collections.Generic.List<WarehouseLevelStockDTO> bins = null;
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseLevelStockVw, WarehouseLevelStockDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                bins = await _dataContext.BSMWarehouseLevelStockVw.ProjectTo<WarehouseLevelStockDTO>(mapper.ConfigurationProvider).Where(x => x.BinLocationName == locationCode).ToListAsync();
            }
            catch (Exception)
            {
            }

            // Both a failed query and an empty result return null, so a caller never gets an empty
            // list here. For example, a location with three stock rows returns a list of three.
            if (bins != null)
            {
                if (bins.Count > 0) { return bins; }
                else { return null; }
            }
            else
            {
                return null;
            }
        }

        public async Task<System.Collections.Generic.List<WarehouseLevelStockDTO>> GetWarehouseBinStockListByBinID(long id)
        {
            // A failed query returns this initial empty list, and no match also gives an empty
            // list, so the caller cannot tell the two cases apart.
            System.Collections.Generic.List<WarehouseLevelStockDTO> bins = new System.Collections.Generic.List<WarehouseLevelStockDTO>();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseLevelStockVw, WarehouseLevelStockDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                bins = await _dataContext.BSMWarehouseLevelStockVw.ProjectTo<WarehouseLevelStockDTO>(mapper.ConfigurationProvider).Where(x => x.WarehouseBinID == id).ToListAsync();
            }
            catch (Exception)
            {
            }

            return bins;
           
        }

        public async Task<System.Collections.Generic.List<WarehouseLevelStockDTO>> GetWarehouseBinStockByStockID(long id)
        {
            System.Collections.Generic.List<WarehouseLevelStockDTO> bins = new System.Collections.Generic.List<WarehouseLevelStockDTO>();
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<BSMWarehouseLevelStockVw, WarehouseLevelStockDTO>();
            });

            IMapper mapper = new Mapper(config);

            try
            {
                // Returns every level-stock row holding this stock ID across all bins. The list is
                // empty on no match or on a failed query.
                bins = await _dataContext.BSMWarehouseLevelStockVw.ProjectTo<WarehouseLevelStockDTO>(mapper.ConfigurationProvider).Where(x => x.StockID == id).ToListAsync();
            }
            catch (Exception)
            {
            }

            return bins;
        }
    }
}
