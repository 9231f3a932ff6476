using Telrador.Common.Models.Processes;
using System.Collections.Generic;

namespace Telrador.Common.Models.Domain.Processes
{
    /// <summary>
    /// Pairs a process with its attachments. The list is not initialised, so it can be null.
    /// </summary>
    public class ProcessDTO
    {
        /// <summary>
        /// List of attachments
        /// </summary>
        public List<ProcessAttachment> Attachments { get; set; }

        /// <summary>
        /// Domain Model
        /// </summary>
        public Process Process { get; set; }
    }
}
