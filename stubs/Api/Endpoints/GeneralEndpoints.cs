// Stand-in for the backend API, written for this project: company information, settings, the
// Kompas integration record, landing pages and role landing pages of the caller's database.
using System.Text.Json.Nodes;

namespace LorraDex.Api.Endpoints;

public static class GeneralEndpoints
{
    public static void Map(RouteGroupBuilder user)
    {
        user.MapGet("Company/GetCompanyInformation", (Caller caller, DocumentStore store) =>
            Reply.Found(store.Find(caller.Db, "company", _ => true), "Company information"));
        user.MapPost("Company/UpdateCompanyInformation", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var company = Doc.From(body);
            company["id"] = store.Find(caller.Db, "company", _ => true)?["id"]?.DeepClone();
            // The page sends no logo when none was picked: the stored one stays.
            if (string.IsNullOrEmpty(Doc.Text(company, "logo"))) company.Remove("logo");
            return Reply.Ok(store.Upsert(caller.Db, "company", company));
        });

        user.MapGet("Setting/GetSettingByModuleAndSubModule", (string module, string subModule, Caller caller, DocumentStore store) =>
            Reply.Found(store.Find(caller.Db, "settings", s => Doc.Is(s, "moduleName", module) && Doc.Is(s, "subModuleName", subModule)), "Setting"));
        user.MapCrud("settings", "Setting", create: "Setting/CreateSetting", update: "Setting/UpdateSetting");

        // One record a database, off and without a token until it is updated.
        user.MapGet("KompasIntegration/GetKompasIntegration", (Caller caller, DocumentStore store) =>
            Reply.Ok(store.FirstOrAdd(caller.Db, "kompasIntegration",
                () => new JsonObject { ["isKompasIntegration"] = false, ["kompasToken"] = "" })));
        user.MapCrud("kompasIntegration", "Kompas integration", update: "KompasIntegration/UpdateKompasIntegration");

        user.MapCrud("landingPages", "Landing page", list: "LandingPage/GetLandingPages", byId: "LandingPage/GetLandingPagesById",
            create: "LandingPage/CreateLanidgPage", update: "LandingPage/UpdateLandingPage", delete: "LandingPage/DeleteLandingPage");

        // A role landing page shows the URL the landing page it points at has now.
        user.MapGet("UserRoleLandingPage/GetUserRoleLandingPages", (Caller caller, DocumentStore store) =>
            Reply.Ok(store.All(caller.Db, "userRoleLandingPages").Select(mapping =>
            {
                mapping["landingPageUrl"] = store.Get(caller.Db, "landingPages", Doc.Text(mapping, "landingPageId"))?["pageUrl"]?.DeepClone();
                return mapping;
            })));
        user.MapCrud("userRoleLandingPages", "Role landing page",
            byId: "UserRoleLandingPage/GetUserRoleLandingPageById", create: "UserRoleLandingPage/CreateUserRoleLandingPage",
            update: "UserRoleLandingPage/UpdateUserRoleLandingPage", delete: "UserRoleLandingPage/DeleteUserRoleLandingPage",
            check: (store, caller, doc) =>
            {
                var page = store.Get(caller.Db, "landingPages", Doc.Text(doc, "landingPageId"));
                if (page == null) return "Landing page not found.";
                doc["landingPageUrl"] = page["pageUrl"]?.DeepClone();
                return null;
            });
    }
}
