// Stand-in for the backend API, written for this project: the point of sale of the caller's
// database: registers and their daily opening and closing, baskets and their lines, discounts.
using System.Globalization;
using System.Text.Json.Nodes;

namespace LorraDex.Api.Endpoints;

public static class PosEndpoints
{
    /// <summary>Inventory prices are net; a sale is priced with VAT (the client's GlobalVariable.ItemTaxPercantage).</summary>
    public const decimal VatFactor = 1.25m;

    public static void Map(RouteGroupBuilder user)
    {
        user.MapCrud("registers", "Register", list: "Register/GetRegisterList", byId: "Register/GetRegisterById",
            create: "Register/CreateRegister", update: "Register/UpdateRegister", delete: "Register/DeleteRegister");
        user.MapGrid("Register/GetRegisterListPagination", "registers");
        user.MapCrud("baskets", "Basket", list: "Basket/GetBasketList", byId: "Basket/GetBasketById",
            create: "Basket/CreateBasket", update: "Basket/UpdateBasket");
        user.MapGrid("Basket/GetBasketListPagination", "baskets");
        // Its lines and discounts go with it, so a basket numbered the same later starts empty.
        user.MapGet("Basket/DeleteBasket", (int id, Caller caller, DocumentStore store) =>
        {
            if (store.Remove(caller.Db, "baskets", basket => Doc.Is(basket, "id", id.ToString())) == 0) return Reply.Fail("Basket not found.");
            Empty(store, caller.Db, id.ToString());
            return Reply.Ok("Basket deleted.");
        });
        user.MapCrud("discounts", "Discount", list: "Discount/GetDiscountList", byId: "Discount/GetDiscountById",
            create: "Discount/CreateDiscount", update: "Discount/UpdateDiscount", delete: "Discount/DeleteDiscount");
        user.MapGrid("Discount/GetDiscountListPagination", "discounts");

        // One register may be open a day: it opens with the counted amount and closes with the counted
        // (remainingAmount) and the expected cash (expectedAmount: the opening amount plus the cash taken since).
        // While open, its amount is answered as that expected cash.
        user.MapPost("MainRegister/StartRegister", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var start = Doc.From(body);
            if (store.Get(caller.Db, "registers", Doc.Text(start, "registerId")) == null) return Reply.Fail("Register not found.");
            if (Active(store, caller.Db, When(start, "startDate")) != null) return Reply.Fail("A register is already started on this date.");
            start["isActive"] = true;
            start["remainingAmount"] = 0;
            start["createdAt"] = DateTime.Now;
            return Reply.Ok(store.Add(caller.Db, "mainRegisters", start), "The register is started.");
        });
        user.MapPost("MainRegister/GetActiveRegister", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var open = Active(store, caller.Db, When(Doc.From(body), "startDate"));
            if (open == null) return Reply.Fail("The register is not started.");
            open["amount"] = Expected(store, caller.Db, open);
            return Reply.Ok(open);
        });
        user.MapPost("MainRegister/StopRegister", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var stop = Doc.From(body);
            var open = store.Get(caller.Db, "mainRegisters", Doc.Text(stop, "id"));
            if (open == null || Doc.Text(open, "isActive") != "true") return Reply.Fail("The register is not started.");
            return Reply.Ok(store.Update(caller.Db, "mainRegisters", new JsonObject
            {
                ["id"] = open["id"].DeepClone(), ["isActive"] = false, ["remainingAmount"] = Money(stop, "remainingAmount"),
                ["expectedAmount"] = Expected(store, caller.Db, open), ["stoppedAt"] = DateTime.Now,
            }), "The register is stopped.");
        });

        user.MapGet("BasketItem/GetBasketItemListByBasket", (int basketId, Caller caller, DocumentStore store) =>
            Reply.Ok(store.Where(caller.Db, "basketItems", line => Doc.Is(line, "basketId", basketId.ToString())).Select(line => Priced(store, caller.Db, line))));
        // A sale line gets the item's description and its price with VAT; a return line keeps its (negative) price.
        user.MapPost("BasketItem/CreateBasketItem", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var line = Doc.From(body);
            if (store.Get(caller.Db, "baskets", Doc.Text(line, "basketId")) == null) return Reply.Fail("Basket not found.");
            var item = store.Get(caller.Db, "inventory", Doc.Text(line, "inventoryItem"), "item");
            if (item == null) return Reply.Fail("Item not found.");
            line["itemeDescription"] = item["description"]?.DeepClone();
            if (Doc.Text(line, "isReturnItem") != "true") line["price"] = Math.Round(Money(item, "salesPrice") * VatFactor, 2);
            line["createdAt"] = DateTime.Now;
            return Reply.Ok(Priced(store, caller.Db, store.Add(caller.Db, "basketItems", line)));
        });
        user.MapGet("BasketItem/DeleteBasketItem", (int id, Caller caller, DocumentStore store) =>
            RemoveLines(store, caller.Db, [id]) > 0 ? Reply.Ok("Basket item deleted.") : Reply.Fail("Basket item not found."));
        user.MapPost("BasketItem/DeleteBasketItemList", (List<int> ids, Caller caller, DocumentStore store) =>
            Reply.Ok($"{RemoveLines(store, caller.Db, ids)} basket items deleted."));

        // A discount (by discountId) on a whole basket (basketItemId 0) or on one line replaces the one it had.
        user.MapPost("BasketDiscount/CreateBasketDiscount", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var discount = Doc.From(body);
            if (store.Get(caller.Db, "baskets", Doc.Text(discount, "basketId")) == null) return Reply.Fail("Basket not found.");
            discount["basketItemId"] = 0;
            return SaveDiscount(store, caller.Db, discount, d => Doc.Is(d, "basketId", Doc.Text(discount, "basketId")) && Doc.Is(d, "basketItemId", "0"));
        });
        user.MapPost("BasketDiscount/CreateBasketItemDiscount", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var discount = Doc.From(body);
            var line = store.Get(caller.Db, "basketItems", Doc.Text(discount, "basketItemId"));
            if (line == null) return Reply.Fail("Basket item not found.");
            discount["basketId"] = line["basketId"]?.DeepClone();
            return SaveDiscount(store, caller.Db, discount, d => Doc.Is(d, "basketItemId", Doc.Text(line, "id")));
        });
        user.MapPost("BasketDiscount/UpdateBasketItemDiscount", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var discount = Doc.From(body);
            var stored = store.Find(caller.Db, "basketDiscounts", d => Doc.Is(d, "basketItemId", Doc.Text(discount, "basketItemId")));
            if (stored == null) return Reply.Fail("Basket discount not found.");
            discount["basketId"] = stored["basketId"]?.DeepClone();
            return SaveDiscount(store, caller.Db, discount, d => Doc.Is(d, "id", Doc.Text(stored, "id")));
        });
        user.MapGet("BasketDiscount/GetBasketDiscountByBasketItemId", (int basketItemId, Caller caller, DocumentStore store) =>
            Reply.Found(store.Find(caller.Db, "basketDiscounts", d => Doc.Is(d, "basketItemId", basketItemId.ToString())), "Basket discount"));
    }

    /// <summary>
    /// The line with its discount: its own, else its basket's, none on a voucher. salePrice is the price
    /// with VAT less the discount, rounded to the øre.
    /// </summary>
    public static JsonObject Priced(DocumentStore store, string db, JsonObject line)
    {
        var discount = store.Find(db, "basketDiscounts", d => Doc.Is(d, "basketItemId", Doc.Text(line, "id")))
            ?? store.Find(db, "basketDiscounts", d => Doc.Is(d, "basketId", Doc.Text(line, "basketId")) && Doc.Is(d, "basketItemId", "0"));
        var percent = discount == null || Doc.Text(line, "isVocuher") == "true" ? 0 : Money(discount, "percentage");
        line["isDiscount"] = percent > 0;
        line["discountPercantage"] = percent;
        line["salePrice"] = Math.Round(Money(line, "price") * (1 - percent / 100), 2);
        return line;
    }

    public static void Empty(DocumentStore store, string db, string basketId)
    {
        store.Remove(db, "basketItems", line => Doc.Is(line, "basketId", basketId));
        store.Remove(db, "basketDiscounts", discount => Doc.Is(discount, "basketId", basketId));
    }

    private static IResult SaveDiscount(DocumentStore store, string db, JsonObject discount, Func<JsonObject, bool> replaces)
    {
        var definition = store.Get(db, "discounts", Doc.Text(discount, "discountId"));
        if (definition == null) return Reply.Fail("Discount not found.");
        discount.Remove("id");
        discount["percentage"] = definition["percentage"]?.DeepClone();
        store.Remove(db, "basketDiscounts", replaces);
        return Reply.Ok(store.Add(db, "basketDiscounts", discount), "The discount is given.");
    }

    private static int RemoveLines(DocumentStore store, string db, List<int> ids)
    {
        var keys = ids.Select(id => id.ToString()).ToList();
        store.Remove(db, "basketDiscounts", d => keys.Contains(Doc.Text(d, "basketItemId")));
        return store.Remove(db, "basketItems", line => keys.Contains(Doc.Text(line, "id")));
    }

    /// <summary>The open register's opening amount plus the cash taken on it since it started.</summary>
    private static decimal Expected(DocumentStore store, string db, JsonObject open) => Money(open, "amount")
        + store.Where(db, "transactionLogs", log => log["registers"] is JsonObject register
            && Doc.Is(register, "id", Doc.Text(open, "registerId")) && When(log, "createdAt") >= When(open, "startDate")).Sum(log => Money(log, "cashAmount"));

    private static JsonObject Active(DocumentStore store, string db, DateTime? date) =>
        date == null ? null : store.Find(db, "mainRegisters", r => Doc.Text(r, "isActive") == "true" && When(r, "startDate")?.Date == date.Value.Date);

    private static void MapGrid(this RouteGroupBuilder group, string path, string collection) =>
        group.MapGet(path, (HttpRequest request, Caller caller, DocumentStore store) => Grid.Load(store.All(caller.Db, collection), request.Query));

    public static decimal Money(JsonObject doc, string name) =>
        decimal.TryParse(Doc.Text(doc, name), NumberStyles.Float, CultureInfo.InvariantCulture, out var amount) ? amount : 0;

    /// <summary>A date of a document in this machine's local time.</summary>
    public static DateTime? When(JsonObject doc, string name) => Doc.Field(doc, name) is JsonValue value
        && (value.TryGetValue(out DateTime when) || DateTime.TryParse(Doc.Text(value), CultureInfo.InvariantCulture, DateTimeStyles.None, out when)) ? when : null;
}
