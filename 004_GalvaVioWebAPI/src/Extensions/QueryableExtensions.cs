using Galvavio.Common.DTO;
using GalvaVio.WebAPI.Models;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace GalvaVio.WebAPI.Extensions
{
    public static class QueryableExtensions
    {
        /// <summary>
        /// Reads the page that the paging parameters name, and counts the whole query. Entity
        /// Framework pages only an ordered query.
        /// </summary>
        public static async Task<PagedList<T>> ToPagedListAsync<T>(this IQueryable<T> source, PagingQueryParams paging)
        {
            return new PagedList<T>
            {
                TotalCount = await source.CountAsync(),
                Items = await source.Skip(paging.StartFrom).Take(paging.PageSize).ToListAsync(),
                PageNumber = paging.PageNumber,
                PageSize = paging.PageSize
            };
        }
    }
}
