/*
 * A POS basket with a required number and name; CreatedAt defaults to construction time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class Baskets
    {
        public int Id { get; set; }
        [Required]
        public ulong Number { get; set; }
        [Required]
        public string Name { get; set; }

        public DateTime? CreatedAt { get; set; } = DateTime.Now;
    }
}
