/*
 * Holds a list of dates beside a list of intake history entries; nothing here pairs them by
 * position.
 */
using System;
using System.Collections.Generic;

namespace Telrador.Common.Models.Domain.Users
{
    public partial class UserIntakeHistoryResultDTO
    {
        public List<DateTime> Dates { get; set; }
        public List<UserIntakeHistory> IntakeHistory { get; set; }
    }
}
