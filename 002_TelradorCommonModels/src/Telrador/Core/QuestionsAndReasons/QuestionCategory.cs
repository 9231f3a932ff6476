/*
 * Category row with Abrv and Name; Id has no SQLite attributes.
 */
using System;

namespace Telrador.Core.QuestionsAndReasons
{
    public partial class QuestionCategory
    {
        public Guid Id { get; set; }
        public string Abrv { get; set; }
        public string Name { get; set; }

    }
}
