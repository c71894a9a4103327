/*
 * Adds stock search mode, supplier and filter text to the inherited paging parameters, and exposes
 * them all as a name-to-value dictionary.
 */
using System.Collections.Generic;
using Galvavio.Common.Constants;

namespace Galvavio.Common.DTO
{
    using Galvavio.Common.Protocol;
    using Newtonsoft.Json;

    public class StockQueryParams : PagingQueryParams
    {        
        public StockSearchMode SearchMode { get; set; }        
        public string SupplierRef { get; set; }


        public string FilterString { get; set; }

        /// <summary>
        /// Builds a new dictionary with camelCase keys on every read, and JsonIgnore leaves it out
        /// of Newtonsoft JSON output.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, object> KeyValuePairs
        {
            get
            {
                return new Dictionary<string, object>
                {
                    {"searchMode", SearchMode},
                    {"filterString", FilterString },
                    {"pageNumber", PageNumber},
                    {"pageSize", PageSize},
                    {"supplierRef", SupplierRef }
                };
            }
        }
    }
}
