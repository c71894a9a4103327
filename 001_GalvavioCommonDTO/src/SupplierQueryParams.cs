/*
 * Exposes the inherited paging values as a dictionary holding only the pageNumber and pageSize
 * keys.
 */
using System.Collections.Generic;
using Galvavio.Common.Constants;

namespace Galvavio.Common.DTO
{
    using Galvavio.Common.Protocol;
    using Newtonsoft.Json;

    public class SupplierQueryParams : PagingQueryParams
    {        
        /// <summary>
        /// Rebuilt on each read, and left out of Newtonsoft JSON output by JsonIgnore.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, object> KeyValuePairs
        {
            get
            {
                return new Dictionary<string, object>
                {                    
                    {"pageNumber", PageNumber},
                    {"pageSize", PageSize}
                };
            }
        }
    }
}
