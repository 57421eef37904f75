// Stand-in for the backend API, written for this project: the in-memory store. Every entity is a
// JSON document kept per tenant database and per collection for the life of the process.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LorraDex.Api;

public class DocumentStore
{
    /// <summary>The database of the host: tenants, users and the host administrator's own data.</summary>
    public const string HostDb = "host";

    private readonly Dictionary<string, List<JsonObject>> collections = new(StringComparer.OrdinalIgnoreCase);
    private readonly object gate = new();

    private List<JsonObject> Docs(string db, string collection)
    {
        var name = db + "/" + collection;
        if (!collections.TryGetValue(name, out var docs)) collections[name] = docs = new List<JsonObject>();
        return docs;
    }

    public List<JsonObject> All(string db, string collection) => Where(db, collection, _ => true);

    public List<JsonObject> Where(string db, string collection, Func<JsonObject, bool> match)
    {
        lock (gate) return Docs(db, collection).Where(match).Select(Doc.Copy).ToList();
    }

    public JsonObject Find(string db, string collection, Func<JsonObject, bool> match) =>
        Where(db, collection, match).FirstOrDefault();

    public JsonObject Get(string db, string collection, string id, string key = "id") =>
        Find(db, collection, d => Doc.Is(d, key, id));

    /// <summary>
    /// Stores a copy of the document. An empty key gets the next number: a JSON number for "id",
    /// text for any other key (such as a customer number).
    /// </summary>
    public JsonObject Add(string db, string collection, JsonObject doc, string key = "id")
    {
        lock (gate)
        {
            var docs = Docs(db, collection);
            var value = Doc.Text(doc, key);
            if (string.IsNullOrEmpty(value) || value == "0")
            {
                var next = 1 + docs.Select(d => long.TryParse(Doc.Text(d, key), out var n) ? n : 0).DefaultIfEmpty().Max();
                doc[key] = key == "id" ? JsonValue.Create(next) : JsonValue.Create(next.ToString());
            }
            docs.Add(Doc.Copy(doc));
            return Doc.Copy(doc);
        }
    }

    /// <summary>Writes the document's fields over the stored one with the same key; null when there is none.</summary>
    public JsonObject Update(string db, string collection, JsonObject doc, string key = "id")
    {
        lock (gate)
        {
            var stored = Docs(db, collection).FirstOrDefault(d => Doc.Is(d, key, Doc.Text(doc, key)));
            if (stored == null) return null;
            foreach (var (name, value) in doc) stored[name] = value?.DeepClone();
            return Doc.Copy(stored);
        }
    }

    public JsonObject Upsert(string db, string collection, JsonObject doc, string key = "id")
    {
        lock (gate) return Update(db, collection, doc, key) ?? Add(db, collection, doc, key);
    }

    /// <summary>The first document of a single-record collection, stored from seed when there is none.</summary>
    public JsonObject FirstOrAdd(string db, string collection, Func<JsonObject> seed)
    {
        lock (gate) return Find(db, collection, _ => true) ?? Add(db, collection, seed());
    }

    public int Remove(string db, string collection, Func<JsonObject, bool> match)
    {
        lock (gate) return Docs(db, collection).RemoveAll(d => match(d));
    }

    public void Drop(string db)
    {
        lock (gate)
            foreach (var name in collections.Keys.Where(k => k.StartsWith(db + "/", StringComparison.OrdinalIgnoreCase)).ToList())
                collections.Remove(name);
    }
}

/// <summary>Field access on JSON documents, names matched without regard to case.</summary>
public static class Doc
{
    /// <summary>A request body as a document: property names in camelCase, as the replies spell them.</summary>
    public static JsonObject From(JsonObject body) =>
        new(body.Select(p => KeyValuePair.Create(JsonNamingPolicy.CamelCase.ConvertName(p.Key), p.Value?.DeepClone())));

    public static JsonObject Copy(JsonObject doc) => doc.DeepClone().AsObject();

    public static JsonNode Field(JsonObject doc, string name) =>
        doc.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;

    /// <summary>The field's value as text: a string as it is, any other value as its JSON.</summary>
    public static string Text(JsonObject doc, string name) => Text(Field(doc, name));

    public static string Text(JsonNode node) =>
        node is JsonValue value && value.TryGetValue(out string text) ? text : node?.ToJsonString();

    public static bool Is(JsonObject doc, string name, string value) =>
        value != null && string.Equals(Text(doc, name), value, StringComparison.OrdinalIgnoreCase);

    public static bool Contains(JsonObject doc, string name, string value) =>
        Text(doc, name)?.Contains(value ?? "", StringComparison.OrdinalIgnoreCase) == true;
}
