/*
 * Reads stock-in-bin rows from the BSMStockVw view for one stock item.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Galvavio.Data.Core.BLL
{
    public class BinBLL:GalvavioEntityModel<BSMWarehouseBin>
    {
        private GalvavioDataContext _dataContext;

        public BinBLL():base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        /// <summary>
        /// ProjectTo turns the BinStockDTO mapping into the query's select, so the static Mapper
        /// configuration must be set up before this runs; the task is returned unawaited.
        /// </summary>
        public Task<List<BinStockDTO>> GetBinItemsFromStockItemIdAsync(long itemId)
        {

            return _dataContext.BSMStockVw.Where(b => b.ID == itemId).ProjectTo<BinStockDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

    }
}
