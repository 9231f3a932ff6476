/*
 * Message text with its author, source and rating; MotivationalMessageQuestion rows tie it to
 * questions through MotivationalMessageId.
 */
using Telrador.Common.Models.Enum;
using System;

using SQLite;

namespace Telrador.Common.Models.MotivationalMessages
{
    public partial class MotivationalMessage
    {
        public string Author { get; set; }
        public AverageRating AverageRating { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Source { get; set; }
        public string Text { get; set; }
    }
}
