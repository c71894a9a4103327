/*
 * Adds a dictionary holding the inherited page number and page size. It is built anew on each read
 * and left out of JSON serialization.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Galvavio.Common.DTO
{
  public class GeneralQueryParams : PagingQueryParams
  {
    [JsonIgnore]
    public Dictionary<string, object> KeyValuePairs => new Dictionary<string, object>
    {
      { "pageNumber", PageNumber },
      { "pageSize", PageSize }
    };
  }
}
