using Microsoft.AspNetCore.Components;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;

public partial class SelectJournalAndAccount
{

}
