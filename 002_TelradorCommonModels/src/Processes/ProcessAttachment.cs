/*
 * Attaches a media file to a process by id. MediaFile is marked Ignore, so MediaFileId is what
 * persists.
 */
using Telrador.Common.Models.Media;
using System;

using SQLite;

namespace Telrador.Common.Models.Processes
{
    public partial class ProcessAttachment
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual MediaFile MediaFile { get; set; }
        public Guid MediaFileId { get; set; }
        public Guid ProcessId { get; set; }
    }
}
