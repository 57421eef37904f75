/*
 * Turns an API error response into MudBlazor error snackbars. It shows one snackbar for a
 * non-empty title, one for a non-empty message and one for each validation error, in that order.
 */
using System.Linq;
using MudBlazor;
using LorraDex.BlazorPlate.Models;


namespace LorraDex.BlazorPlate.Providers;

public class SnackbarApiExceptionProvider
{
    private readonly ISnackbar _snackbar;

    public SnackbarApiExceptionProvider(ISnackbar snackbar)
    {
        _snackbar = snackbar;
    }

    public void ShowErrors(ApiErrorResponse apiErrorResponse)
    {
        if (!string.IsNullOrEmpty(apiErrorResponse.Title))
        {
            _snackbar.Add(apiErrorResponse.Title, Severity.Error, options =>
            {
                // Title and message snackbars close on navigation.
                options.CloseAfterNavigation = true;
            });
        }

        if (!string.IsNullOrEmpty(apiErrorResponse.ErrorMessage))
        {
            _snackbar.Add(apiErrorResponse.ErrorMessage, Severity.Error, options => { options.CloseAfterNavigation = true; });
        }

        // A null or empty validation list adds nothing.
        if (apiErrorResponse.ValidationErrors != null && apiErrorResponse.ValidationErrors.Any())
        {
            foreach (var error in apiErrorResponse.ValidationErrors)
            {
                // Unlike the title and message, validation snackbars stay open after navigation,
                // and each shows only its Reason.
                _snackbar.Add(error.Reason, Severity.Error, options => { options.CloseAfterNavigation = false; });
            }
        }
    }
}
