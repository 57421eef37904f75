using AngleSharp.Dom;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

/// <summary>
/// A user's steps on a rendered page, safe beside the renderer on a busy machine: each waits until its
/// element shows, then finds it again and acts on the renderer's dispatcher, so that no render comes
/// between finding and acting.
/// </summary>
public static class Ui
{
    public static Task Click<T>(this IRenderedComponent<T> cut, Func<IElement> element) where T : IComponent =>
        Act(cut, element, found => found.Click());

    /// <summary>Clicks the last button with this text.</summary>
    public static Task Click<T>(this IRenderedComponent<T> cut, string button) where T : IComponent =>
        cut.Click(() => cut.FindAll("button").Last(b => b.TextContent.Trim() == button));

    /// <summary>Clicks and waits until the click's handler is done.</summary>
    public static async Task ClickAndAwait<T>(this IRenderedComponent<T> cut, Func<IElement> element) where T : IComponent
    {
        await cut.WaitForAssertionAsync(() => Assert.NotNull(element()));
        await cut.InvokeAsync(() => element().ClickAsync(new()));
    }

    public static Task Change<T>(this IRenderedComponent<T> cut, Func<IElement> element, object value) where T : IComponent =>
        Act(cut, element, found => found.Change(value));

    public static Task Input<T>(this IRenderedComponent<T> cut, Func<IElement> element, string value) where T : IComponent =>
        Act(cut, element, found => found.Input(value));

    /// <summary>Submits the form and waits until its handler is done.</summary>
    public static async Task Submit<T>(this IRenderedComponent<T> cut, string form = "form") where T : IComponent
    {
        await cut.WaitForElementAsync(form);
        await cut.InvokeAsync(() => cut.Find(form).SubmitAsync());
    }

    /// <summary>
    /// Calls one of the app's services on the renderer's dispatcher, where the pages call them, so that its
    /// JS interop calls (the stored token) never overlap the components'.
    /// </summary>
    public static Task<TResult> Call<TService, TResult>(this BunitContext context, Func<TService, Task<TResult>> call) =>
        context.Renderer.Dispatcher.InvokeAsync(() => call(context.Services.GetRequiredService<TService>()));

    public static Task Call<TService>(this BunitContext context, Func<TService, Task> call) =>
        context.Renderer.Dispatcher.InvokeAsync(() => call(context.Services.GetRequiredService<TService>()));

    private static async Task Act<T>(IRenderedComponent<T> cut, Func<IElement> element, Action<IElement> act) where T : IComponent
    {
        await cut.WaitForAssertionAsync(() => Assert.NotNull(element()));
        await cut.InvokeAsync(() => act(element()));
    }
}
