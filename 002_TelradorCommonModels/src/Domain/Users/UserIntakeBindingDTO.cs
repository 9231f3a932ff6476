/*
 * Carries one intake entry with a date, amount, meal and time as unparsed strings, and an optional
 * IntakeId.
 */
using Telrador.Common.Models.Enum;
using System;

namespace Telrador.Common.Models.Domain.Users
{
    public class UserIntakeBindingDTO
    {
        public string Amount { get; set; }

        public DateTime Date { get; set; }

        public Guid? IntakeId { get; set; }

        public string Meal { get; set; }

        public string Time { get; set; }
    }
}
