using System.Collections.Generic;

namespace GalvaVio.WebAPI.Models
{
    /// <summary>
    /// One page of a list, with the paging it was read with and the size of the whole list.
    /// </summary>
    public class PagedList<T>
    {
        public List<T> Items { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
    }
}
