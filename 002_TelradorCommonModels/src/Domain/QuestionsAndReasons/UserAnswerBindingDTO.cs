using Telrador.Common.Models.Enum;
using System;

namespace Telrador.Common.Models.Domain.QuestionsAndReasons
{
    /// <summary>
    /// Yes/No answer to either a question or a reason. ReferenceId alone does not say which of the
    /// two it refers to.
    /// </summary>
    public class UserAnswerBindingDTO
    {
        /// <summary>
        /// Yes/No answer
        /// </summary>
        public bool Answer { get; set; }

        /// <summary>
        /// Reference ID: question or reason
        /// </summary>
        public Guid ReferenceId { get; set; }
    }
}
