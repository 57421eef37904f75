// Stand-in for the backend API, written for this project: customers and inventory of the caller's
// database, filled from the Kompas data file (Data/kompas.json) by the transfer endpoints while the
// database's saved Kompas integration is on and has a token.
using System.Text.Json.Nodes;

namespace LorraDex.Api.Endpoints;

public static class KompasEndpoints
{
    public static void Map(RouteGroupBuilder user, string kompasFile)
    {
        var kompas = JsonNode.Parse(File.ReadAllText(kompasFile)).AsObject();

        user.MapGet("Customer/TransferKompasCustomers", (Caller caller, DocumentStore store) =>
            Refusal(store, caller.Db) ?? Reply.Ok($"{Transfer(store, caller.Db, kompas["customers"], "customers", "customer")} customers transferred from Kompas."));
        user.MapGet("Customer/GetCustomerList", (Caller caller, DocumentStore store) => Reply.Ok(store.All(caller.Db, "customers")));
        user.MapGet("Customer/GetCustomerListForDropDown", (Caller caller, DocumentStore store) =>
            Reply.Ok(store.All(caller.Db, "customers").Select(DropDown)));
        user.MapGet("Customer/GetCustomersBySearchString", (string searchString, Caller caller, DocumentStore store) =>
            Reply.Ok(store.Where(caller.Db, "customers", c => Doc.Contains(c, "customer", searchString) || Doc.Contains(c, "name", searchString))
                .Select(DropDown)));
        user.MapGet("Customer/CustomerById", (string customer, Caller caller, DocumentStore store) =>
            Reply.Found(store.Get(caller.Db, "customers", customer, "customer"), "Customer"));
        // A new customer without a number gets the next one.
        user.MapPost("Customer/CreateCustomer", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var customer = Doc.From(body);
            if (string.IsNullOrWhiteSpace(Doc.Text(customer, "name"))) return Reply.Fail("The customer's name is required.");
            if (store.Get(caller.Db, "customers", Doc.Text(customer, "customer"), "customer") != null) return Reply.Fail("The customer number is taken.");
            return Reply.Ok(store.Add(caller.Db, "customers", customer, "customer"), "The customer is created.");
        });
        user.MapGet("Customer/GetCustomerQueryable", (HttpRequest request, Caller caller, DocumentStore store) =>
            Grid.Load(store.All(caller.Db, "customers"), request.Query));

        user.MapGet("KompasInventory/TransferKompasInventory", (Caller caller, DocumentStore store) =>
            Refusal(store, caller.Db) ?? Reply.Ok($"{Transfer(store, caller.Db, kompas["items"], "inventory", "item")} items transferred from Kompas."));
        // The first RowsPerPage items, all of them without it.
        user.MapPost("KompasInventory/GetInventories", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var items = store.All(caller.Db, "inventory");
            var rowsPerPage = (int?)Doc.Field(body, "rowsPerPage") ?? 0;
            return Reply.Ok(new { items = rowsPerPage > 0 ? items.Take(rowsPerPage) : items });
        });
        user.MapGet("KompasInventory/GetInventoryByItem", (string item, Caller caller, DocumentStore store) =>
            Reply.Found(store.Get(caller.Db, "inventory", item, "item"), "Item"));
        user.MapGet("KompasInventory/GetInventoryListForDropDown", (Caller caller, DocumentStore store) =>
            Reply.Ok(store.All(caller.Db, "inventory").Select(i => new { item = Doc.Text(i, "item"), description = Doc.Text(i, "description") })));
        user.MapGet("KompasInventory/GetInventoryQueryable", (HttpRequest request, Caller caller, DocumentStore store) =>
            Grid.Load(store.All(caller.Db, "inventory"), request.Query));

        // Data is true while the item has stock on hand.
        user.MapGet("OnHand/IsItemAvaible", (string item, Caller caller, DocumentStore store) =>
            store.Get(caller.Db, "inventory", item, "item") is { } found
                ? Reply.Ok(((decimal?)found["onHand"] ?? 0) > 0)
                : Reply.Fail("Item not found."));
    }

    private static IResult Refusal(DocumentStore store, string db) =>
        store.Find(db, "kompasIntegration", _ => true) is { } integration && Doc.Text(integration, "isKompasIntegration") == "true"
            && !string.IsNullOrEmpty(Doc.Text(integration, "kompasToken")) ? null : Reply.Fail("The Kompas integration is off or has no token.");

    /// <summary>Copies the Kompas records into the collection, replacing those with the same key.</summary>
    private static int Transfer(DocumentStore store, string db, JsonNode records, string collection, string key)
    {
        foreach (var record in records.AsArray()) store.Upsert(db, collection, record.AsObject().DeepClone().AsObject(), key);
        return records.AsArray().Count;
    }

    private static object DropDown(JsonObject customer) => new { customer = Doc.Text(customer, "customer"), name = Doc.Text(customer, "name") };
}
