/*
 * Holds one page of items in a list that starts empty rather than null.
 */
namespace LorraDex.BlazorPlate.Models;

public class PagedList<T>
{
    public List<T> Items { get; set; } = new();
}
