/*
 * Name, job title and phone number of an edited reference; ReferenceItemForEditValidator requires
 * all three.
 */
namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;

public class ReferenceItemForEdit
{
    public string Name { get; set; }
    public string JobTitle { get; set; }
    public string Phone { get; set; }
}
