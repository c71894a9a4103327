/*
 * Renders despatch notes and invoices to PDF from stored report layouts, lists a customer
 * account's transactions, despatches and web orders, and validates and records incoming web
 * orders. The PDF methods look up the row, gather report data through other BLL classes, load the
 * layout named for the document from the default layout group, and return the PDF as a base64
 * string. The list and order methods query through the _dataContext field and match web order
 * numbers against other tables' order numbers as text. UpdateWebOrder stores a new order as Draft
 * with its lines, then moves it to New.
 */
using AutoMapper.QueryableExtensions;
using Galvavio.Common.DTO;
using Galvavio.Data.Core.DAL;
using Galvavio.Data.Core.ReportEntities;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class WebOrderBLL : GalvavioEntityModel<BSMSOPOrder>
    {
        /// <summary>
        /// Context used by every query and save in this class; the base class is handed a
        /// separately constructed context, so entities tracked here are saved only through this
        /// field.
        /// </summary>
        private GalvavioDataContext _dataContext;
        public WebOrderBLL()
            : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }
        /// <summary>
        /// Turns a layout held as text into a report by writing it to an in-memory stream. Flush
        /// pushes the writer's buffered text into the stream before XtraReport.FromStream reads it,
        /// and the report is built before the using block disposes the writer and its stream.
        /// </summary>
        private static XtraReport LoadXtraReportFromString(string report)
        {
            using (var streamWriter = new StreamWriter(new MemoryStream()))
            {
                streamWriter.Write(report);
                streamWriter.Flush();
                return XtraReport.FromStream(streamWriter.BaseStream, true);
            }
        }
        /// <summary>
        /// Returns an empty DTO, with no ID and no PDF, when the despatch ID is unknown. Otherwise
        /// it builds one report record from the despatch's batch reference and order number and
        /// renders it with the Despatch layout.
        /// </summary>
        public async Task<WebDespatchNoteDTO> GetDespatchNotePDFByDespatchID(long despatchID)
        {
            var WebDespatchNote = new WebDespatchNoteDTO();
            MemoryStream ms = new MemoryStream();

            var despatch = await new BSMDespatchedSOPOrderVwBLL().GetById(despatchID);
            if (despatch == null)
            {
                return WebDespatchNote;
            }
            var despatches = new List<DespatchReportDTO>();
            var repData = new DespatchReportDTO();
            var data = await new BSMSalesOrderDespatchReportVwBLL().GetByBatchReferenceAndOrderNumber(despatch.BatchReference, despatch.OrderNumber);
            repData = repData.SetHeader(data);
            repData.DespatchTransactions = new List<DespatchTransactionReportDTO>();
            repData.DespatchTransactions.AddRange(await new BSMTransactionBLL().GetAllByBatchReferenceAndOrderNumber(despatch.BatchReference, despatch.OrderNumber));
            foreach (var dep in repData.DespatchTransactions)
            {
                dep.DespatchTraceableTransactions = new List<BSMTraceableTransaction>();
                // Each transaction gets its traceable transactions by its own ID, one query per
                // transaction.
                dep.DespatchTraceableTransactions.AddRange(await new BSMTraceableTransactionBLL().GetListAllByTransactionID(dep.ID));
                // OrderWeight is zeroed on the first transaction only if it is still null, then
                // each line with a unit weight adds weight times quantity; for example lines of
                // 2.5 x 4 and 1.0 x 3 give 13. With no transactions the value is left as it came
                // from SetHeader.
                if (!repData.OrderWeight.HasValue)
                {
                    repData.OrderWeight = 0;
                }
                if (dep.UnitWeight.HasValue)
                {
                    repData.OrderWeight += dep.UnitWeight.Value * (double)dep.Quantity.Value;
                }
            }
            despatches.Add(repData);

            var layoutGroup = await new BSMLayoutGroupBLL().GetDefaultLayoutGroup();
            // The layout is looked up by the name Despatch within the default layout group, and
            // the report is bound to a one-item list so it renders a single despatch note.
            var xtrReport = LoadXtraReportFromString((await new BSMReportBLL().GetByName("Despatch", layoutGroup.ID)).ReportLayout);
            xtrReport.DataSource = despatches;
            xtrReport.CreateDocument();
            xtrReport.ShowPrintStatusDialog = false;
            // Images are converted to JPEG at highest quality and the output is made PDF/A-3a
            // compatible; the invoice method sets the same options.
            var pdfOptions = xtrReport.ExportOptions.Pdf;
            pdfOptions.ConvertImagesToJpeg = true;
            pdfOptions.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
            pdfOptions.PdfACompatibility = DevExpress.XtraPrinting.PdfACompatibility.PdfA3a;
            xtrReport.ExportToPdf(ms, null);

            WebDespatchNote.DespatchID = despatchID;
            ms.Position = 0;
            // ToArray copies the whole buffer regardless of position, so the result is the full
            // PDF encoded as base64.
            WebDespatchNote.DeliveryDocketPDF = Convert.ToBase64String(ms.ToArray());
            return WebDespatchNote;
        }
        /// <summary>
        /// Works like the despatch note method: an unknown invoice number gives an empty DTO,
        /// otherwise the Invoice layout is rendered over the single invoice view row and InvoiceID
        /// is taken from that row.
        /// </summary>
        public async Task<WebInvoiceDTO> GetInvoicePDFByInvoiceNo(string invoiceNo)
        {
            var WebInvoice = new WebInvoiceDTO();
            MemoryStream ms = new MemoryStream();

            var invoice = await new InvoiceBLL().GetVwByInvoiceNumber(invoiceNo);
            if (invoice == null)
            {
                return WebInvoice;
            }
            var invoices = new List<InvoiceVwDTO>();
            invoices.Add(invoice);

            var layoutGroup = await new BSMLayoutGroupBLL().GetDefaultLayoutGroup();
            var xtrReport = LoadXtraReportFromString((await new BSMReportBLL().GetByName("Invoice", layoutGroup.ID)).ReportLayout);
            xtrReport.DataSource = invoices;
            xtrReport.CreateDocument();
            xtrReport.ShowPrintStatusDialog = false;

            var pdfOptions = xtrReport.ExportOptions.Pdf;
            pdfOptions.ConvertImagesToJpeg = true;
            pdfOptions.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest;
            pdfOptions.PdfACompatibility = DevExpress.XtraPrinting.PdfACompatibility.PdfA3a;
            xtrReport.ExportToPdf(ms, null);

            WebInvoice.InvoiceID = invoice.ID;
            ms.Position = 0;
            WebInvoice.InvoicePDF = Convert.ToBase64String(ms.ToArray());
            return WebInvoice;
        }
        public async Task<List<CustomerTransactionsDTO>> GetCustomerTransactions(string accountRef)
        {
            // Only rows of type SI or SC for the account are returned; a null gross amount becomes
            // 0 and a null date becomes DateTime.MinValue, so every DTO has values.
            return await _dataContext.CustomerTransactions.Where(
           x => x.ACCOUNT_REF == accountRef && (x.TYPE == "SI" || x.TYPE == "SC")).Select(
          x => new CustomerTransactionsDTO()
          {
              GrossTotal = x.GROSS_AMOUNT ?? 0,
              DocumentDate = x.DATE ?? DateTime.MinValue,
              DocumentType = x.TYPE,
              DocumentNumber = x.INV_REF
          }
          ).ToListAsync();
        }
        public async Task<List<WebOrderDespatcheNoteDTO>> GetDespatchNotes(string accountRef)
        {
            // Web order numbers are strings, so the view's order number is converted with ToString
            // for the match. The despatch date filter runs in memory after the rows are fetched
            // and drops despatches with no date.
            var webOrderNumbers = (await _dataContext.WebOrder.Where(x => x.AccountRef == accountRef).Select(x => x.OrderNumber).ToListAsync());
            return (await _dataContext.BSMDespatchedSOPOrderVw.Where(x => webOrderNumbers.Contains(x.OrderNumber.ToString())).ToListAsync()).Where(x => x.DespatchDate.HasValue
            ).Select(x => new WebOrderDespatcheNoteDTO()
            {
                DespatchID = x.ID,
                OrderNumber = x.OrderNumber,
                DespatchDate = x.DespatchDate.Value
            }).ToList();
        }
        public async Task<List<WebSalesOrderDTO>> GetWebOrdersByAccountRef(string accountRef)
        {
            // Only ID and order number are loaded; an account with no web orders returns an empty
            // list without running the later queries.
            var webOrderNumbersResult = await _dataContext.WebOrder
                .Where(x => x.AccountRef == accountRef)
                .Select(x => new { x.ID, x.OrderNumber })
                .ToListAsync();

            if (!webOrderNumbersResult.Any()) return new List<WebSalesOrderDTO>();

            var webOrderNumbers = webOrderNumbersResult.Select(x => x.OrderNumber).ToList();
            // Keys are trimmed order numbers. If several web orders share one, the ID of the first
            // returned in that group wins; for example web orders 1001 (ID 5) and 1001 with a
            // trailing space (ID 9) both map to key 1001.
            var webOrderIDDictionary = webOrderNumbersResult.GroupBy(x => x.OrderNumber.Trim()).ToDictionary(x => x.Key, x => x.First().ID);

            var sopOrdersResult = await _dataContext.zSOPOrder
                .Where(x => x.AccountRef == accountRef && webOrderNumbers.Contains(x.OrderNumber.ToString()))
                .ProjectTo<WebSalesOrderDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();

            if (!sopOrdersResult.Any()) return new List<WebSalesOrderDTO>();

            var sopOrderNumbers = sopOrdersResult.Select(o => o.OrderNumber).ToList();

            // All lines for the matched orders come back in one query and are grouped by order
            // number, so each order finds its lines by dictionary lookup instead of a query per
            // order.
            var zSOPItemResult = await _dataContext.zSOPItem
                .Where(x => sopOrderNumbers.Contains(x.OrderNumber))
                .ProjectTo<WebSOLineDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();

            var zSOPItemsDictionary = zSOPItemResult
                .GroupBy(x => x.OrderNumber)
                .ToDictionary(g => g.Key, g => g.ToList());

            foreach (var sopOrder in sopOrdersResult)
            {
                // The key is the trimmed text form, to match the dictionary built above. A sales
                // order with no matching web order keeps its default WebOrderID, and one with no
                // lines gets an empty list rather than null.
                var orderNumber = sopOrder.OrderNumber.ToString().Trim();
                if (webOrderIDDictionary.TryGetValue(orderNumber, out var webOrderId))
                {
                    sopOrder.WebOrderID = webOrderId;
                }
                sopOrder.Lines = zSOPItemsDictionary.TryGetValue(sopOrder.OrderNumber, out var items)
                                 ? items : new List<WebSOLineDTO>();
            }

            return sopOrdersResult;
        }
        /// <summary>
        /// Checks run in this order: the account exists, the account is not on hold, the delivery
        /// name and first two address lines match a stored address for the account, and every stock
        /// code exists. The first failing account or address check returns a single message.
        /// </summary>
        public async Task<List<WebOrderResponseDTO>> UpdateWebOrder(WebOrderDTO order)
        {
            var responcesDTO = new List<WebOrderResponseDTO>();

            var account = await _dataContext.Customer.Where(x => x.AccountRef == order.AccountRef).FirstOrDefaultAsync();
            if (account == null)
            {
                return new List<WebOrderResponseDTO>() { new WebOrderResponseDTO { Result = $"Invalid Account {order.AccountRef}" } };
            }

            if (account.AccountOnHold != 0)
            {
                return new List<WebOrderResponseDTO>() { new WebOrderResponseDTO { Result = $"Account on Hold {order.AccountRef}" } };
            }
            if (await _dataContext.CustomerDeliveryAddress.Where(x => x.AccountRef == account.AccountRef
            && x.Name == order.DeliveryName
            && x.Address1 == order.DeliveryAddress1
            && x.Address2 == order.DeliveryAddress2).FirstOrDefaultAsync() == null)
            {
                return new List<WebOrderResponseDTO>() { new WebOrderResponseDTO { Result = $"Invalid Delivery Address {order.DeliveryName}" } };
            }
            // Each line's stock code is checked with its own query and every invalid code is
            // collected, so the caller gets all bad codes in one response rather than only the
            // first.
            foreach (var line in order.Lines)
            {
                var stock = await _dataContext.Stock.Where(x => x.StockCode == line.StockCode).FirstOrDefaultAsync();
                if (stock == null)
                {
                    responcesDTO.Add(new WebOrderResponseDTO { Result = $"Invalid Stock Code {line.StockCode}" });
                }
            }
            if (responcesDTO.Count > 0)
            {
                return responcesDTO;
            }
            try
            {
                // The ID is matched together with the account ref, so an ID that belongs to
                // another account is treated as not found and a new order is created.
                var webOrder = await _dataContext.WebOrder.Where(x => x.ID == order.ID && x.AccountRef == order.AccountRef).FirstOrDefaultAsync();
                if (webOrder == null)
                {
                    webOrder = new WebOrder();
                    webOrder.Notes1 = order.Notes1;
                    webOrder.Notes2 = order.Notes2;
                    webOrder.Notes3 = order.Notes3;
                    webOrder.OrderDate = order.OrderDate;
                    webOrder.OrderNumber = "Pending";
                    webOrder.RequestedDate = order.RequestedDate;
                    webOrder.TakenBy = order.TakenBy;
                    webOrder.CustomerOrderNumber = order.CustomerOrderNumber;
                    webOrder.DeliveryAddress1 = order.DeliveryAddress1;
                    webOrder.DeliveryAddress2 = order.DeliveryAddress2;
                    webOrder.DeliveryAddress3 = order.DeliveryAddress3;
                    webOrder.DeliveryAddress4 = order.DeliveryAddress4;
                    webOrder.DeliveryAddress5 = order.DeliveryAddress5;
                    webOrder.DeliveryName = order.DeliveryName;
                    webOrder.ContactName = order.ContactName;
                    webOrder.AccountRef = order.AccountRef;
                    webOrder.Created = DateTime.Now;
                    webOrder.OrderStatusID = (short)OrderStatusEnum.Draft;

                    _dataContext.WebOrder.Add(webOrder);
                    // Saving the header first gives webOrder.ID its stored key, which each line
                    // needs as its OrderID.
                    await _dataContext.SaveChangesAsync();
                    foreach (var line in order.Lines)
                    {
                        var orderLine = new WebOrderLine();
                        orderLine.OrderID = webOrder.ID;
                        orderLine.Comment1 = line.Comment1;
                        orderLine.Comment2 = line.Comment2;
                        orderLine.Description = line.Description;
                        orderLine.StockCode = line.StockCode;
                        orderLine.Quantity = line.Quantity;
                        _dataContext.WebOrderLine.Add(orderLine);
                    }
                    await _dataContext.SaveChangesAsync();
                }
                else if (webOrder.OrderStatusID != (short)OrderStatusEnum.Draft)
                {
                    // An order already taken on keeps its status and lines.
                    return new List<WebOrderResponseDTO>() { new WebOrderResponseDTO { OrderID = webOrder.ID, Result = $"Order Exists {webOrder.ID}" } };
                }
                // Reached for a new order or an existing draft. A draft found by ID is moved to
                // New as it is stored, without applying the incoming header or lines. If this save
                // fails after a new order was written, that order remains Draft.
                webOrder.OrderStatusID = (short)OrderStatusEnum.New;
                await _dataContext.SaveChangesAsync();
                var dto = new WebOrderResponseDTO() { OrderID = webOrder.ID, Result = $"Order Created" };
                responcesDTO.Add(dto);
                return responcesDTO;
            }
            catch (Exception e)
            {
                // Any failure inside the try is returned as the text of the inner exception, or of
                // the exception itself, instead of being thrown. Failures in the validation
                // queries before the try still propagate.
                var dto = new WebOrderResponseDTO() { Result = (e.InnerException ?? e).ToString() };
                responcesDTO.Add(dto);
                return responcesDTO;
            }

        }

    }
}
