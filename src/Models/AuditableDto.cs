/*
 * An empty data class with no members of its own.
 */
namespace LorraDex.BlazorPlate.Models;

public class AuditableDto
{
}
