/*
 * Question row with Abrv, Text and a category. Category is marked Ignore, so CategoryId is the
 * stored link to QuestionCategory.
 */
using Telrador.Common.Models.MotivationalMessages;
using System;

using SQLite;

namespace Telrador.Core.QuestionsAndReasons
{
    public partial class Question
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Abrv { get; set; }
        [Ignore]
        public virtual QuestionCategory Category { get; set; }
        public Guid CategoryId { get; set; }
        public string Text { get; set; }

    }
}
