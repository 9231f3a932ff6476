/*
 * Describes a file by name, extension and type. ReferenceId is nullable, so a file may point at
 * nothing.
 */
using Telrador.Common.Models.Enum;
using System;

using SQLite;

namespace Telrador.Common.Models.Media
{
    public partial class MediaFile
    {
        public string FileExtension { get; set; }
        public string FileName { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid? ReferenceId { get; set; }
        public MediaType Type { get; set; }
    }
}
