/*
 * A query type that carries only the number of rows per page.
 */
namespace LorraDex.BlazorPlate.Models;

public class FilterableQuery
{
    public int RowsPerPage { get; set; }
}
