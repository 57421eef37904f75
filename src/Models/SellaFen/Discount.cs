/*
 * A named percentage discount whose Range check rejects values below 1, such as 0 or negatives.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class Discount
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        [Range(1, Double.MaxValue, ErrorMessage = "The field {0} must be greater than {1}.")]
        public double Percentage { get; set; }

        /// <summary>
        /// For Name "Staff" and Percentage 10 this gives "Staff (10%)".
        /// </summary>
        public string NameWithPercentage { get { return $"{Name} ({Percentage}%)"; } }

        public DateTime? CreatedAt { get; set; } = DateTime.Now;

    }
}
