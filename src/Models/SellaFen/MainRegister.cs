/*
 * The amount state of a register, with the total and remaining amount, an active flag, an optional
 * register link and start date, and the creating user. CreatedAt has no default, so it stays
 * DateTime.MinValue until set.
 */
using System;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class MainRegister
    {
        public int Id { get; set; }
        public double Amount { get; set; } 
        public double RemainingAmount { get; set; } 
        public bool IsActive { get; set; }

        public int? RegisterId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime CreatedAt { get; set; }
        public string UserId { get; set; }
    }
}
