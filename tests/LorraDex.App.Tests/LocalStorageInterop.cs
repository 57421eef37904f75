/*
 * Stands in for the browser's localStorage in bUnit: every JS call whose identifier starts with
 * "localStorage." is answered from Items, so what a component writes is what a later read returns.
 * Three handlers share this instance, one for each result type the calls expect: string, bool and
 * void.
 */
namespace LorraDex.App.Tests;

/// <summary>
/// Answers the browser's localStorage calls that Blazored.LocalStorage makes, from a dictionary.
/// </summary>
public sealed class LocalStorageInterop
{
    public Dictionary<string, string> Items { get; } = new();

    public LocalStorageInterop(BunitJSInterop jsInterop)
    {
        jsInterop.AddInvocationHandler(new Handler<string>(this, false));
        jsInterop.AddInvocationHandler(new Handler<bool>(this, false));
        jsInterop.AddInvocationHandler(new Handler<Microsoft.JSInterop.Infrastructure.IJSVoidResult>(this, true));
    }

    private object Handle(JSRuntimeInvocation invocation)
    {
        // The key is the first argument, or null when the call has none, as with
        // localStorage.clear.
        var key = invocation.Arguments.Count > 0 ? invocation.Arguments[0]?.ToString() : null;
        switch (invocation.Identifier)
        {
            case "localStorage.setItem": Items[key] = invocation.Arguments[1]?.ToString(); break;
            case "localStorage.removeItem": Items.Remove(key); break;
            case "localStorage.clear": Items.Clear(); break;
            case "localStorage.getItem": return Items.GetValueOrDefault(key);
            case "localStorage.hasOwnProperty": return Items.ContainsKey(key);
        }
        return null;
    }

    private sealed class Handler<T>(LocalStorageInterop storage, bool isVoid)
        : JSRuntimeInvocationHandlerBase<T>(i => i.Identifier.StartsWith("localStorage."), false)
    {
        public override bool IsVoidResultHandler => isVoid;

        protected override Task<T> HandleAsync(JSRuntimeInvocation invocation) =>
            Task.FromResult((T)storage.Handle(invocation));
    }
}
