/*
 * Reason row keyed by Guid, holding Abrv and Text; UserReason rows refer to it by ReasonId.
 */
using System;

using SQLite;

namespace Telrador.Core.QuestionsAndReasons
{
    public partial class TelradorReason
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Abrv { get; set; }
        public string Text { get; set; }
       
    }
}
