/*
 * Holds one named Value string per language through LanguageId; nothing here makes LanguageId plus
 * Name unique.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Languages
{
    public class ApplicationLanguageString
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid LanguageId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
