/*
 * Holds one received goods line for a notification, together with its stock item and the
 * back-order lines it relates to. SetHeader maps a GRNDetailDTO, which the profile itself maps
 * from GRNItem, into a new instance by matching member names.
 */
using AutoMapper;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using System;
using System.Collections.Generic;

namespace Galvavio.Data.Core.ReportEntities
{
    public class GRNNotificationLineDTO
    {
        public long ID { get; set; }
        public int? GRN_NUMBER { get; set; }
        public int? ITEM_NUMBER { get; set; }
        public int? ORDER_NUMBER { get; set; }
        public Int16? ORDER_ITEM { get; set; }
        public string ACCOUNT_REF { get; set; }
        public string SUPPLIER_GRN_NUMBER { get; set; }
        public string STOCK_CODE { get; set; }
        public string DESCRIPTION { get; set; }
        public DateTime? DATE { get; set; }
        public double? QTY_RECEIVED { get; set; }
        public double? QTY_ON_ORDER { get; set; }
        public DateTime? RECORD_CREATE_DATE { get; set; }
        public DateTime? RECORD_MODIFY_DATE { get; set; }
        public Int16? RECORD_DELETED { get; set; }
        public string CompanyID { get; set; }
        public StockItemDTO StockItem { get; set; }
        public List<GRNNotificationBackOrderLinesDTO> BackOrderItems { get; set; }

        /// <summary>
        /// Only GRNDetailDTO to GRNNotificationLineDTO is registered here, and it is recompiled per
        /// call. StockItem and BackOrderItems get values only through members GRNDetailDTO can
        /// supply; otherwise they stay null.
        /// </summary>
        public GRNNotificationLineDTO SetHeader(GRNDetailDTO header)
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<GRNDetailDTO, GRNNotificationLineDTO>();
            });

            IMapper iMapper = config.CreateMapper();
            return iMapper.Map<GRNNotificationLineDTO>(header);
        }
    }
}
