using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.ReportEntities
{
    /// <summary>
    /// A traceable item (lot or serial) as the stock report lists it: the columns of
    /// BSMTraceableItem.
    /// </summary>
    public class BSMTraceableItemDTO : BSMTraceableItem
    {
    }
}
