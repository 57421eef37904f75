/*
 * Internal dashboard row stored as public fields, with its severity expressed as a MudBlazor
 * Color.
 */
using MudBlazor;

namespace LorraDex.BlazorPlate.Models.Dashboard
{
    class EarningReport
    {
        public string Avatar;
        public string Name;
        public string Title;
        public Color Severity;
        public string SeverityTitle;
        public string Salary;
    }
}
