/*
 * Defines a register: its required number and name, terminal and mobile-pay integers, IP address
 * and integration key; CreatedAt defaults to construction time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class Registers
    {
        public int Id { get; set; }
        [Required]
        public ulong Number { get; set; }
        [Required]
        public string Name { get; set; }
        public int POSTerminal { get; set; }
        public int POSMobilePay { get; set; }
        public string IPAddress { get; set; }
        public string IntegrationKey { get; set; }

        public DateTime? CreatedAt { get; set; } = DateTime.Now;
    }
}
