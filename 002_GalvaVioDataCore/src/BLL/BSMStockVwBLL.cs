/*
 * Looks up a single BSMStockVw row by its ID through the inherited GetAll query, and GetByIDAsync
 * returns null when no row matches.
 */
using Galvavio.Data.Core.DAL;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
  public class BSMStockVwBLL : GalvavioEntityModel<BSMStockVw>
  {
    private GalvavioDataContext _dataContext;

    public BSMStockVwBLL()
      : base(new GalvavioDataContext())
    {
      _dataContext = GalvavioDataContext.CreateDataContext();
    }

    public async Task<BSMStockVw> GetByIDAsync(long stockID)
    {
      return await GetAll(x => x.ID == stockID).FirstOrDefaultAsync();
    }
  }
}
