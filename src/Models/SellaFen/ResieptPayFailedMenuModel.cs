/*
 * Carries one choice after a failed payment: whether to try again.
 */
namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class ResieptPayFailedMenuModel
    {
        public bool IsTryAgain { get; set; }
    }
}
