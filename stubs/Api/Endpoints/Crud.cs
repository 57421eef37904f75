// Stand-in for the backend API, written for this project: the list / by-id / create / update /
// delete endpoints that many entities share, each on one collection of the caller's database.
using System.Text.Json.Nodes;

namespace LorraDex.Api.Endpoints;

public static class Crud
{
    /// <summary>
    /// Maps the given routes (null ones are left out). By-id and delete are GETs with ?id=; create and
    /// update POST the document. check may complete the document or refuse it with a message.
    /// </summary>
    public static void MapCrud(this RouteGroupBuilder group, string collection, string what, string list = null,
        string byId = null, string create = null, string update = null, string delete = null,
        Func<DocumentStore, Caller, JsonObject, string> check = null)
    {
        if (list != null) group.MapGet(list, (Caller caller, DocumentStore store) => Reply.Ok(store.All(caller.Db, collection)));
        if (byId != null)
            group.MapGet(byId, (string id, Caller caller, DocumentStore store) => Reply.Found(store.Get(caller.Db, collection, id), what));
        if (create != null)
            group.MapPost(create, (JsonObject body, Caller caller, DocumentStore store) =>
                Save(body, caller, store, doc => store.Add(caller.Db, collection, doc)));
        if (update != null)
            group.MapPost(update, (JsonObject body, Caller caller, DocumentStore store) =>
                Save(body, caller, store, doc => store.Update(caller.Db, collection, doc)));
        if (delete != null)
            group.MapGet(delete, (string id, Caller caller, DocumentStore store) =>
                store.Remove(caller.Db, collection, d => Doc.Is(d, "id", id)) > 0 ? Reply.Ok($"{what} deleted.") : Reply.Fail($"{what} not found."));

        IResult Save(JsonObject body, Caller caller, DocumentStore store, Func<JsonObject, JsonObject> write)
        {
            var doc = Doc.From(body);
            var refusal = check?.Invoke(store, caller, doc);
            return refusal != null ? Reply.Fail(refusal) : Reply.Found(write(doc), what);
        }
    }
}
