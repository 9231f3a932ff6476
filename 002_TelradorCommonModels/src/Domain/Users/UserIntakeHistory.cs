/*
 * Has the same amount, date, meal and time fields as UserIntakeBindingDTO, with a required Id and
 * UserId in place of an optional IntakeId.
 */
using System;

namespace Telrador.Common.Models.Domain.Users
{
    public class UserIntakeHistory
    {
        public string Amount { get; set; }

        public DateTime Date { get; set; }

        public Guid Id { get; set; }

        public string Meal { get; set; }

        public string Time { get; set; }

        public Guid UserId { get; set; }
    }
}
