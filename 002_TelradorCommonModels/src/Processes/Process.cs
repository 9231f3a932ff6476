/*
 * One step tied to ReferenceId, with ProcessType giving the kind of reference and Do, Using and
 * With held as text. Duration, Repetitions and Sets are nullable, so readers must handle steps
 * that lack them.
 */
using Telrador.Common.Models.Enum;
using System;

using SQLite;

namespace Telrador.Common.Models.Processes
{
    public partial class Process
    {
        public string Do { get; set; }
        public float? Duration { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public ReferenceType ProcessType { get; set; }
        public Guid ReferenceId { get; set; }
        public int? Repetitions { get; set; }
        public int? Sets { get; set; }
        public int StepNumber { get; set; }
        public string Using { get; set; }
        public string With { get; set; }
    }
}
