// Stand-in for the backend HTTP API, written for this project: an in-memory minimal API serving the
// endpoints the client calls, under /api/. Start it before the client:
//   dotnet run --project stubs/Api --urls http://127.0.0.1:5080
using LorraDex.Api;
using LorraDex.Api.Endpoints;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<DocumentStore>();
builder.Services.AddSingleton<Tokens>();
// The client's origins on this machine: 127.0.0.1, localhost and the tenants' sub-domains of localhost.
builder.Services.AddCors(options => options.AddDefaultPolicy(policy => policy
    .SetIsOriginAllowed(origin => Uri.TryCreate(origin, UriKind.Absolute, out var uri) && uri.Scheme == "http" && uri.Port == 5000
        && (uri.Host is "127.0.0.1" or "localhost" || uri.Host.EndsWith(".localhost")))
    .AllowAnyHeader().AllowAnyMethod()));

var app = builder.Build();
app.UseCors();
app.Use(app.Services.GetRequiredService<Tokens>().Identify);

var api = app.MapGroup("/api");
var user = api.MapGroup("").RequireCaller();
AccountEndpoints.Map(api, user);
ManageEndpoints.Map(api, user);
GeneralEndpoints.Map(user);
KompasEndpoints.Map(user, Path.Combine(app.Environment.ContentRootPath, "Data", "kompas.json"));
ApplicantEndpoints.Map(user);
PosEndpoints.Map(user);
OrderEndpoints.Map(user);
DeviceEndpoints.Map(user);

app.Run();
