/*
 * Registers the AutoMapper type maps between data-layer entities and views and the DTOs in
 * Galvavio.Common.DTO. The maps take effect only once a MapperConfiguration adds this profile.
 * Each ReverseMap also registers the opposite direction, so one line serves both reads and writes.
 * Some DTOs have more than one source type, so the caller's Map<T> type arguments pick which map
 * runs.
 */
using AutoMapper;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;

namespace Galvavio.Data.Core.Mappings
{
    public class DraradorMappingProfile : Profile
    {
        public DraradorMappingProfile()
        {
            #region BS50Data

            CreateMap<BSMStockVw, StockItemDTO>().ForMember(d => d.Description, opt => opt.MapFrom(src => src.Description)).ReverseMap();
            CreateMap<BSMStockVw, StockItemCompactDTO>().ForMember(d => d.Description, opt => opt.MapFrom(src => src.Description)).ReverseMap();
            CreateMap<BSMStockVw, BinStockDTO>().ReverseMap();
            CreateMap<BSMTransaction, BS50TransactionDTO>().ReverseMap();
            CreateMap<BSMStockQuantityVw, StockItemDTO>().ForMember(d => d.ID, opt => opt.MapFrom(src => src.ID)).ReverseMap();
            CreateMap<BSMSalesOrderLineVw, SOLineDTO>().ReverseMap();
            CreateMap<BSMTraceableTransaction, TraceableTransactionDTO>().ReverseMap();
            CreateMap<BSMCourrierLabel, CourierLabelDTO>().ReverseMap();
            // ConvertUsing(x => x) returns the source instance itself rather than a
            // member-by-member copy. Changes made through the mapped result therefore also change
            // the original object.
            CreateMap<TransactionActivityDTO, TransactionActivityDTO>().ConvertUsing(x => x);
            #endregion

            CreateMap<GRNItem, GRNDetailDTO>().ReverseMap();
            CreateMap<Supplier, SupplierCompactDTO>().ReverseMap();
            CreateMap<Customer, CustomerCompactDTO>().ReverseMap();
            CreateMap<Supplier, SupplierDTO>().ReverseMap();
            CreateMap<Customer, CustomerDTO>().ReverseMap();
            CreateMap<CustomerDeliveryAddress, CustomerDeliveryAddressDTO>().ReverseMap();
            CreateMap<CustomerTransactions, CustomerTransactionDTO>().ReverseMap();
            CreateMap<SOPOrder, SalesOrderDTO>().ReverseMap();
            CreateMap<Invoice, InvoiceDTO>().ReverseMap();
            CreateMap<InvoiceItem, InvoiceItemDTO>().ReverseMap();
            CreateMap<WebOrder, WebOrderDTO>().ReverseMap();
            CreateMap<WebOrderLine, WebOrderLineDTO>().ReverseMap();

            // WebSalesOrderDTO and WebSOLineDTO are also mapped from zSOPOrder and zSOPItem below.
            // Because both pairs are reversed, mapping back requires naming SOPOrder or zSOPOrder
            // explicitly as the destination.
            CreateMap<SOPOrder, WebSalesOrderDTO>().ReverseMap();
            CreateMap<SOPItem, WebSOLineDTO>().ReverseMap();

            CreateMap<zSOPOrder, WebSalesOrderDTO>().ReverseMap();
            CreateMap<zSOPItem, WebSOLineDTO>().ReverseMap();
        }
    }
}
