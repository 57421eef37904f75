/*
 * Report lifecycle states; Unspecified is 0, so a default value reads as unspecified.
 */
namespace LorraDex.BlazorPlate.Enums;

public enum ReportStatus
{
    Unspecified,
    Pending,
    InProgress,
    Completed,
    Failed,
    NotFound
}
