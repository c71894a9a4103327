/*
 * Base class for paged queries; it turns a one-based page number and a capped page size into a row
 * offset.
 */
namespace Galvavio.Common.DTO
{
    public abstract class PagingQueryParams
    {
        public int PageSize
        {
            get { return _pageSize; }
            // Values above 100 are stored as 100; zero or negative values pass through unchanged.
            set { _pageSize = (value > 100) ? 100 : value; }
        }

        public int StartFrom
        {
            get
            {
                // Zero-based offset, for example page 3 with size 25 gives (3 - 1) * 25 = 50.
                return ((this.PageNumber - 1) * this.PageSize);
            }
        }

        public int PageNumber { get; set; } = 1;

        private int _pageSize = 25;
    }
}
