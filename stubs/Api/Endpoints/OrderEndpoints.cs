// Stand-in for the backend API, written for this project: point-of-sale orders of the caller's
// database, their lines, and the transaction log that records each sale under its receipt number.
using System.Globalization;
using System.Text.Json.Nodes;
using static LorraDex.Api.Endpoints.PosEndpoints;

namespace LorraDex.Api.Endpoints;

public static class OrderEndpoints
{
    private record Line(string Item, string Description, decimal Price, decimal Discount);

    public static void Map(RouteGroupBuilder user)
    {
        // The basket's lines, discounts applied, become the order; the basket is emptied.
        user.MapPost("Order/PosCreateOrder", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var model = Doc.From(body);
            var basketId = Doc.Text(model, "basketId");
            var lines = store.Where(caller.Db, "basketItems", line => Doc.Is(line, "basketId", basketId))
                .Select(line => Priced(store, caller.Db, line))
                .Select(line => new Line(Doc.Text(line, "inventoryItem"), Doc.Text(line, "itemeDescription"), Money(line, "salePrice"), Money(line, "discountPercantage")))
                .ToList();
            if (lines.Count == 0) return Reply.Fail("The basket is empty.");
            var order = Sell(store, caller, model, lines);
            Empty(store, caller.Db, basketId);
            return Reply.Ok(order, "The order is created.");
        });
        // A prepayment sells the item chosen in the POS settings for the cash and card amounts.
        user.MapPost("Order/PrePaymentOrder", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var model = Doc.From(body);
            var setting = store.Find(caller.Db, "settings", s => Doc.Is(s, "moduleName", "POS") && Doc.Is(s, "subModuleName", "PrePaymentItem"));
            var item = setting == null ? null : store.Get(caller.Db, "inventory", Doc.Text(setting, "text1"), "item");
            if (item == null) return Reply.Fail("Choose the prepayment item in the POS settings first.");
            var amount = Money(model, "cashAmount") + Money(model, "cardAmount");
            return Reply.Ok(Sell(store, caller, model, [new Line(Doc.Text(item, "item"), Doc.Text(item, "description"), amount, 0)]), "The order is created.");
        });
        user.MapGet("Order/GetOrderByOrderNo", (string orderNo, string trail, Caller caller, DocumentStore store) =>
            Reply.Found(store.Find(caller.Db, "orders", o => Doc.Is(o, "orderNo", orderNo) && (string.IsNullOrEmpty(trail) || Doc.Is(o, "trail", trail))), "Order"));
        user.MapGet("Order/GetOrderByInvoiceNo", (string invoiceNo, Caller caller, DocumentStore store) =>
            Reply.Found(store.Find(caller.Db, "orders", o => Doc.Is(o, "voucher", invoiceNo) && invoiceNo != ""), "Invoice"));
        user.MapGet("OrderLine/GetOrderLines", (string orderNo, Caller caller, DocumentStore store) =>
            Lines(store, caller.Db, store.Find(caller.Db, "orders", o => Doc.Is(o, "orderNo", orderNo))));
        // The invoice is the order's trail.
        user.MapGet("OrderLine/GetOrderLineByInvoiceNumber", (string orderNo, string invoiceNumber, Caller caller, DocumentStore store) =>
            Lines(store, caller.Db, store.Find(caller.Db, "orders", o => Doc.Is(o, "orderNo", orderNo) && Doc.Is(o, "trail", invoiceNumber))));

        user.MapGet("TransactionLog/GetTransationLogsItemByReceiptNumber", (string receiptNumber, Caller caller, DocumentStore store) =>
            Reply.Ok(store.Where(caller.Db, "transactionLogs", log => Doc.Is(log, "transactionType", "Item") && Doc.Is(log, "receiptNumber", receiptNumber))));
        user.MapGet("TransactionLog/GetTransationLogsByDate", (string dateTime, Caller caller, DocumentStore store) =>
            DateTime.TryParseExact(dateTime, "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
                ? Reply.Ok(store.Where(caller.Db, "transactionLogs", log => When(log, "createdAt")?.Date == day))
                : Reply.Fail("The date must be MM-dd-yyyy."));
        user.MapGet("TransactionLog/GetTransationLogsOrdersPagination", (HttpRequest request, Caller caller, DocumentStore store) =>
            Grid.Load(store.Where(caller.Db, "transactionLogs", log => Doc.Is(log, "transactionType", "Order")), request.Query));
        // startDate and endDate (yyyy-MM-dd) bound the days, both included.
        user.MapGet("TransactionLog/GetTransationLogsPagination", (HttpRequest request, DateTime? startDate, DateTime? endDate, Caller caller, DocumentStore store) =>
            Grid.Load(store.Where(caller.Db, "transactionLogs", log => When(log, "createdAt")?.Date is { } day
                && (startDate == null || day >= startDate.Value.Date) && (endDate == null || day <= endDate.Value.Date)), request.Query));
    }

    /// <summary>
    /// Numbers the order (an invoice gets its order number as voucher, and trail 1), stores its lines,
    /// and logs each line and the total under the receipt number with the register that sold it.
    /// </summary>
    private static JsonObject Sell(DocumentStore store, Caller caller, JsonObject model, List<Line> lines)
    {
        var invoiced = Doc.Text(model, "isInvoice") == "true";
        var order = model["orders"] is JsonObject given ? Doc.From(given) : new JsonObject();
        order.Remove("id");
        order["createdAt"] = DateTime.Now;
        order = store.Add(caller.Db, "orders", order);
        var number = Doc.Text(order, "id");
        order = store.Update(caller.Db, "orders", new JsonObject
        {
            ["id"] = order["id"].DeepClone(), ["orderNo"] = number, ["voucher"] = invoiced ? number : "", ["trail"] = invoiced ? 1 : 0,
        });
        foreach (var line in lines)
            store.Add(caller.Db, "orderLines", new JsonObject
            {
                ["item"] = line.Item, ["orderNo"] = number, ["ordered"] = 1, ["price"] = line.Price, ["discount"] = line.Discount,
            });

        var register = store.Get(caller.Db, "registers", Doc.Text(model, "registerId"));
        JsonObject Log(string type, string name, decimal amount) => new()
        {
            ["transactionType"] = type, ["name"] = name, ["receiptNumber"] = number, ["amount"] = amount,
            ["createdBy"] = Doc.Text(model, "userId") ?? caller.UserId, ["createdAt"] = DateTime.Now, ["registers"] = register?.DeepClone(),
        };
        foreach (var line in lines)
        {
            var itemLog = Log("Item", line.Description, line.Price);
            itemLog["itemNumber"] = line.Item;
            store.Add(caller.Db, "transactionLogs", itemLog);
        }
        var total = lines.Sum(line => line.Price);
        var offer = Doc.Is(model, "posOrderType", "3");
        var orderLog = Log("Order", invoiced ? "Invoiced Order" : offer ? "Offer" : "Order", total);
        var paid = Doc.Text(model, "paymentType") switch
        {
            "1" => new Dictionary<string, decimal> { ["cash"] = total },
            "2" => new() { ["card"] = total },
            "4" => new() { ["cash"] = Money(model, "cashAmount"), ["card"] = Money(model, "cardAmount") },
            "5" => new() { ["mobilePay"] = total },
            _ => new() { [invoiced ? "invoice" : offer ? "offer" : "order"] = total },
        };
        foreach (var (way, flag) in new[] { ("cash", "isCashPayment"), ("card", "isCardPayment"), ("mobilePay", "isMobilePayPayment"),
                     ("invoice", "isInvoiced"), ("order", "isOrder"), ("offer", "isOffer") })
        {
            orderLog[way + "Amount"] = paid.GetValueOrDefault(way);
            orderLog[flag] = paid.ContainsKey(way);
        }
        store.Add(caller.Db, "transactionLogs", orderLog);
        return order;
    }

    private static IResult Lines(DocumentStore store, string db, JsonObject order) => order == null
        ? Reply.Fail("Order not found.")
        : Reply.Ok(store.Where(db, "orderLines", line => Doc.Is(line, "orderNo", Doc.Text(order, "orderNo"))));
}
