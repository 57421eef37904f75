/*
 * Mounts App and HeadOutlet, registers the app's services, and applies the stored culture before
 * the app runs.
 */
using Blazored.LocalStorage;
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Shared;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

builder.Services.AddAppServices(builder.Configuration);

var host = builder.Build();
// Local storage is a scoped service, so resolving it here needs a scope.
using (var scope = host.Services.CreateScope())
{
    await LanguageSwitcher.ApplyStoredCulture(scope.ServiceProvider.GetRequiredService<ILocalStorageService>());
}
await host.RunAsync();
