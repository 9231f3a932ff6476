/*
 * Avatar file record with a name and an extension; UserProfile refers to it by AvatarId.
 */
using Telrador.Common.Models.Media;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public class Avatar
    {
        public string FileExtension { get; set; }
        public string FileName { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
    }
}
