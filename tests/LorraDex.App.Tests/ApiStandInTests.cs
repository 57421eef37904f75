using DevExpress.Blazor;
using LorraDex.BlazorPlate.Providers;
using System.Net.Http.Json;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Consumers.MainAdminModule;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models.AccountModule;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.InventoryModule;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

/// <summary>The app's own clients against the API stand-in hosted in the test process.</summary>
[Collection("api")]
public class ApiStandInTests(ApiFixture api)
{
    [Fact]
    public async Task Host_login_accepts_the_configured_administrator_and_refuses_a_wrong_password()
    {
        using var context = api.NewContext();
        var tenants = context.Services.GetRequiredService<IMainTenantClient>();

        var wrong = await context.Services.GetRequiredService<IMainAccountService>()
            .HostLogin(new UserLoginModel { Email = api.ApiConfiguration["HostAdmin:Email"], Password = "wrong" });
        Assert.False(wrong.Success);
        Assert.Equal("Wrong e-mail or password.", wrong.Message);
        Assert.Equal("401 Unauthorized", (await tenants.GetAllTenants()).Message);

        await api.SignInHost(context);
        var user = (await context.Services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync()).User;
        Assert.True(user.IsInRole("Admin"));
        Assert.True(await context.Services.GetRequiredService<IAuthenticationService>().IsHostUser());
        Assert.True((await tenants.GetAllTenants()).Success);
    }

    [Fact]
    public async Task A_signed_up_tenant_is_listed_its_user_signs_in_and_deleting_it_removes_both()
    {
        using var admin = api.NewContext();
        await api.SignInHost(admin);
        var tenants = admin.Services.GetRequiredService<IMainTenantClient>();
        using var shop = api.NewContext();
        var model = await api.SignUpTenant(shop);

        Assert.True((await tenants.IsTenantNameExists(model.Name, null)).Success);
        Assert.False((await tenants.CreateTenant(model)).Success);
        var listed = Assert.Single((await tenants.GetAllTenants()).Data, t => t.Name == model.Name);
        Assert.Equal(model.DbName, listed.DbName);
        Assert.Equal(1, listed.UserCount);
        Assert.Equal([1], (await shop.Services.GetRequiredService<IMyTenantClient>().GetPurchaseModules()).Data);

        Assert.True((await tenants.DeleteTenant(listed.Id)).Success);
        Assert.DoesNotContain((await tenants.GetAllTenants()).Data, t => t.Name == model.Name);
        Assert.False((await tenants.IsTenantNameExists(model.Name, null)).Success);
        var login = await shop.Services.GetRequiredService<IAccountsClient>()
            .Login(new UserLoginModel { Email = model.Email, Password = model.PassWord });
        Assert.False(login.Success);
    }

    [Fact]
    public async Task A_setting_is_created_read_by_module_and_updated_in_its_own_tenant_only()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop);
        var settings = shop.Services.GetRequiredService<ISettingClient>();
        Assert.False((await settings.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel")).Success);

        var created = await settings.CreateSetting(new Setting
        {
            ModuleName = "SMSIntegrationS", SubModuleName = "UnitTel", Text1 = "butik", Text2 = "hemmelig", Text3 = "Butikken",
        });
        var read = (await settings.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel")).Data;
        Assert.True(read.Id > 0);
        Assert.Equal(created.Data.Id, read.Id);
        Assert.Equal("hemmelig", read.Text2);
        read.Text1 = "butik2";
        Assert.True((await settings.UpdateSetting(read)).Success);
        Assert.Equal("butik2", (await settings.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel")).Data.Text1);

        using var other = api.NewContext();
        await api.SignUpTenant(other);
        Assert.False((await other.Services.GetRequiredService<ISettingClient>().GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel")).Success);
    }

    [Fact]
    public async Task The_item_grid_pages_sorts_and_searches_the_transferred_Kompas_items()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop, kompas: true);
        Assert.True((await shop.Services.GetRequiredService<IInventoryClient>().TransferKompasInventory()).Success);
        var source = new DevEpressCustomDataSource<Inventory>(shop.Services).Load("KompasInventory/GetInventoryQueryable");

        var grid = shop.Render<DxGrid>(p => p.Add(g => g.Data, source).Add(g => g.PageSize, 2)
            .Add(g => g.Columns, b => { b.OpenComponent<DxGridDataColumn>(0); b.AddAttribute(1, "FieldName", "Item"); b.CloseComponent();
                b.OpenComponent<DxGridDataColumn>(2); b.AddAttribute(3, "FieldName", "Description"); b.CloseComponent(); }));
        grid.WaitForAssertion(() => Assert.Equal(2, grid.FindAll("tbody tr").Count));

        grid.Render(p => p.Add(g => g.SearchText, "PENSEL"));
        grid.WaitForAssertion(() => Assert.Equal("1004", Assert.Single(grid.FindAll("tbody tr")).QuerySelector("td").TextContent.Trim()));
    }

}
