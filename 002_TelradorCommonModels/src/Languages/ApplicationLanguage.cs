/*
 * Language row keyed by Guid; ApplicationLanguageString rows refer to it through LanguageId.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Languages
{
    public class ApplicationLanguage
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public string ISO { get; set; }
        public string Name { get; set; }
    }
}
