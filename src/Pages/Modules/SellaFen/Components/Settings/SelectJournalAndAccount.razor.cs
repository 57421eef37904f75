using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Pages.Modules.Shared;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;

public partial class SelectJournalAndAccount
{

}
