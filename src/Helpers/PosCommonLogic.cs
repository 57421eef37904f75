/*
 * Helpers for a point-of-sale checkout. BindOrderModel builds an order header. BindOrderLineModel
 * turns a basket item into a line carrying that order's OrderNo, so the order needs its number
 * before lines are bound. BindTansactionLogs turns a basket into audit rows for one payment type.
 * GetRecriptReport fills and renders a receipt report, and GenerateInvoiceEmailReport exports a
 * report to PDF as a mail attachment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Receipts;

namespace LorraDex.BlazorPlate.Helpers
{
    public static class PosCommonLogic
    {
        /// <summary>
        /// Remarks is always "POS Order" and OrderNo is not set; customer, reference and receipt
        /// number stay null when omitted.
        /// </summary>
        public static Orders BindOrderModel(int orderType, string customer = null, string yourRef = null, string? rec = null)
        {
            return new Orders()
            {
                OrderCustomer = customer,
                Remarks = "POS Order",
                OrderType = orderType,
                YourRef = yourRef,
                RecvNo = rec
            };
        }
        /// <summary>
        /// Each basket item becomes one line with quantity 1, priced at SalePrice rather than
        /// Price, with the discount percentage copied unchanged.
        /// </summary>
        public static OrderLine BindOrderLineModel(Orders orders, BasketItems item)
        {
            return new OrderLine()
            {
                Item = item.InventoryItem,
                OrderNo = orders.OrderNo,
                Ordered = 1,
                Price = item.SalePrice,
                Discount = item.DiscountPercantage

            };
        }
        /// <summary>
        /// Returns one "Item" row per basket item in basket order, followed by one "Order" summary
        /// row, so two items give three rows and an empty basket gives only the summary, with a
        /// total of 0.
        /// </summary>
        public static List<TransationLogs> BindTansactionLogs(string invoiceNumber, List<BasketItems> basketItems, int paymentType, string userId)
        {
            List<TransationLogs> transationLogs = new List<TransationLogs>();
            TransationLogs orderTransationLog = new TransationLogs();
            orderTransationLog.TransactionType = "Order";
            orderTransationLog.Name = "Invoiced Order";
            orderTransationLog.CreatedAt = DateTime.Now;
            orderTransationLog.CreatedBy = userId;
            orderTransationLog.ReceiptNumber = invoiceNumber;
            // A payment type other than Cash, Card or Invoice sets no flag and no amount, but the
            // summary row is still added.
            if (paymentType == (int)PaymentType.Cash)
            {
                orderTransationLog.IsCashPayment = true;
            }
            else if (paymentType == (int)PaymentType.Card)
            {
                orderTransationLog.IsCardPayment = true;
            }
            else if (paymentType == (int)PaymentType.Invoice)
            {
                orderTransationLog.IsInvoiced = true;
            }

            foreach (var item in basketItems)
            {
                TransationLogs transationLog = new TransationLogs();
                transationLog.TransactionType = "Item";
                transationLog.Name = item.ItemeDescription;
                transationLog.CreatedAt = DateTime.Now;
                transationLog.CreatedBy = userId;
                transationLog.ReceiptNumber = invoiceNumber;
                transationLog.ItemNumber = item.InventoryItem;
                // Item rows fill only Amount, so their TotalAmount is 0; the payment total sits on
                // the summary row.
                transationLog.Amount = item.SalePrice;
                transationLogs.Add(transationLog);
            }
            // For example, sale prices 100 and 50 give 150, written to CashAmount for a cash
            // payment.
            var totalAmount = basketItems.Sum(x => x.SalePrice);
            if (paymentType == (int)PaymentType.Cash)
            {
                orderTransationLog.CashAmount = totalAmount;
            }
            else if (paymentType == (int)PaymentType.Card)
            {
                orderTransationLog.CardAmount = totalAmount;
            }
            else if (paymentType == (int)PaymentType.Invoice)
            {
                orderTransationLog.InvoiceAmount = totalAmount;
            }
            transationLogs.Add(orderTransationLog);
            return transationLogs;
        }
        /// <summary>
        /// Copies company data, the order and its lines into one model, binds it through an
        /// ObjectDataSource, and returns a report with 20 margins on every side and a 600 by 800
        /// page.
        /// </summary>
        public static ReceiptReport GetRecriptReport(CompanyInfoModel company, Orders order, List<OrderLine> orderLines)
        {
            ReceiptReportModel reportModel = new ReceiptReportModel();
            reportModel.CompanyName = company.Name;
            reportModel.CVR = company.CVR;
            reportModel.Address = company.Address;
            reportModel.City = company.City;
            reportModel.Zip = company.Zip;
            reportModel.Logo = company.Logo;
            reportModel.OrderLines = orderLines;
            reportModel.Orders = order;


            // Create a data source for the report.
            DevExpress.DataAccess.ObjectBinding.ObjectDataSource dataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            dataSource.Name = "ReceiptReportModel";
            dataSource.DataSource = reportModel;
            dataSource.Fill();
            ReceiptReport recieptReport = new ReceiptReport()
            {
                DataSource = dataSource,
                Margins = { Left = 20, Right = 20, Top = 20, Bottom = 20 },
                PageSize = new System.Drawing.Size(600, 800)
            };
            // Builds the pages now, so the returned report is ready to preview or export.
            recieptReport.CreateDocument();
            return recieptReport;
        }

        /// <summary>
        /// Reads Data from both responses without null checks, so each must hold a value; voucher
        /// 1001 gives the attachment name Faktura_1001.pdf.
        /// </summary>
        public async static Task<MailRequest> GenerateInvoiceEmailReport(ResieptPayMenuModel resieptPayMenuModel, ResponseModel<CompanyInfoModel> companyResponse, ResponseModel<Orders> orderResponse, DevExpress.XtraReports.UI.XtraReport report)
        {
            MailRequest mailRequest = new MailRequest();
            mailRequest.ToEmail = resieptPayMenuModel.SendEmail;
            mailRequest.Subject = "Dokument fra " + companyResponse.Data.Name;
            Attachments attachments = new Attachments();
            attachments.FileName = "Faktura_" + orderResponse.Data.Voucher + ".pdf";

            using (var memory = new MemoryStream())
            {
                await report.ExportToPdfAsync(memory);
                // ToArray copies the whole stream regardless of position, so no rewind is needed,
                // and it runs before the stream is disposed.
                attachments.FileArray = memory.ToArray();
            }
            mailRequest.Attachments = new List<Attachments>() { attachments };
            return mailRequest;
        }
    }
}
