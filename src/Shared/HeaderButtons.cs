/*
 * Renders a MudHidden set to the SmAndDown breakpoint in the app bar. It also holds a handler that
 * copies a sound toggle value into the shared app state, where other components read it as
 * AppStateManager.PlayAudio.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using LorraDex.BlazorPlate.Services;
using MudBlazor;
using static LorraDex.BlazorPlate.Shared._401;
using LorraDex.BlazorPlate.Contracts.Helpers;

#nullable enable
namespace LorraDex.BlazorPlate.Shared
{
    public class HeaderButtons : ComponentBase
    {
        [Inject]
        private INavigationService NavigationService { get; set; } = default!;

        [Inject]
        private IAppStateManager AppStateManager { get; set; } = default!;

        /// <summary>
        /// Passes the bool through unchanged, so true turns PlayAudio on and false turns it off.
        /// </summary>
        private void OnSoundToggledChanged(bool toggled)
        {
            AppStateManager.PlayAudio = toggled;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MudHidden>(0);
            __builder.AddAttribute(1, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Breakpoint>(Breakpoint.SmAndDown));
            __builder.CloseComponent();
        }
    }
}
