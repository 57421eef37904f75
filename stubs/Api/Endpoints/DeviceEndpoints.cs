// Stand-in for the backend API, written for this project: plain stand-ins for the card terminal, the
// SMS gateway and the mail server. Nothing is charged or sent: what would be is written to the log.
using System.Text.Json.Nodes;

namespace LorraDex.Api.Endpoints;

public static class DeviceEndpoints
{
    public static void Map(RouteGroupBuilder user)
    {
        // The Bambora terminal at the register's address approves a positive amount.
        user.MapPost("Bambora/TerminalPayment", (JsonObject body, Caller caller, DocumentStore store, ILoggerFactory logs) =>
        {
            var request = Doc.From(body);
            var register = store.Get(caller.Db, "registers", Doc.Text(request, "registerId"));
            if (register == null || !Doc.Is(register, "posTerminal", "1") || string.IsNullOrWhiteSpace(Doc.Text(register, "ipAddress")))
                return Reply.Fail("No Bambora terminal is set up for this register.");
            var amounts = request["paymentModel"]?["amounts"] as JsonObject ?? new JsonObject();
            var amount = PosEndpoints.Money(amounts, "base");
            if (amount <= 0) return Reply.Fail("Declined: the amount must be above zero.");
            logs.CreateLogger("Terminal").LogInformation("Terminal {Address} approved {Amount} {Currency}",
                Doc.Text(register, "ipAddress"), amount, Doc.Text(amounts, "currencySymbol"));
            return Reply.Ok(new { operationId = Guid.NewGuid().ToString(), amount }, "Approved.");
        });

        user.MapGet("SellaFenGeneral/SendSMSOrder", (string receiptNumber, string paymentType, string number, Caller caller, DocumentStore store, ILoggerFactory logs) =>
        {
            var sms = store.Find(caller.Db, "settings", s => Doc.Is(s, "moduleName", "SMSIntegrationS") && Doc.Is(s, "subModuleName", "UnitTel"));
            if (sms == null) return Reply.Fail("Set up the UnitTel SMS integration first.");
            if (string.IsNullOrWhiteSpace(number)) return Reply.Fail("A phone number is required.");
            var receipt = store.Find(caller.Db, "transactionLogs", log => Doc.Is(log, "transactionType", "Order") && Doc.Is(log, "receiptNumber", receiptNumber));
            if (receipt == null) return Reply.Fail("Receipt not found.");
            var text = $"Kvittering {receiptNumber}: {PosEndpoints.Money(receipt, "amount"):0.00} kr. ({paymentType})";
            logs.CreateLogger("SMS gateway").LogInformation("SMS from {From} to {Number}: {Text}", Doc.Text(sms, "text3"), number, text);
            return Reply.Ok(text, "The SMS is sent.");
        });

        user.MapPost("SellaFenGeneral/SendReportOrderEmail", (JsonObject body, ILoggerFactory logs) =>
        {
            var mail = Doc.From(body);
            var to = Doc.Text(mail, "toEmail");
            if (string.IsNullOrWhiteSpace(to)) return Reply.Fail("A recipient is required.");
            var files = (mail["attachments"] as JsonArray ?? []).OfType<JsonObject>().Select(Doc.From)
                .Select(file => $"{Doc.Text(file, "fileName")} ({Convert.FromBase64String(Doc.Text(file, "fileArray") ?? "").Length} bytes)");
            logs.CreateLogger("Mail server").LogInformation("Mail to {To}: {Subject}; attachments: {Files}", to, Doc.Text(mail, "subject"), string.Join(", ", files));
            return Reply.Ok(to, "The mail is sent.");
        });
    }
}
