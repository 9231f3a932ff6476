/*
 * Joins a motivational message to a question by id. Both objects are marked Ignore by sqlite-net,
 * so loading them takes lookups on MotivationalMessageId and QuestionId.
 */
using Telrador.Common.Models.MotivationalMessages;
using Telrador.Core.QuestionsAndReasons;
using SQLite;
using System;

namespace Telrador.Core.Domain
{
    public class MotivationalMessageQuestion
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual MotivationalMessage MotivationalMessage { get; set; }
        public Guid MotivationalMessageId { get; set; }
        [Ignore]
        public virtual Question Question { get; set; }
        public Guid QuestionId { get; set; }
    }
}
