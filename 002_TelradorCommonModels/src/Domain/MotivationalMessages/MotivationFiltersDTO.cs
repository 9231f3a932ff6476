/*
 * Holds the message types chosen to filter motivational messages; the list is null until set.
 */
using Telrador.Common.Models.Enum;
using System;
using System.Collections.Generic;

namespace Telrador.Common.Models.Domain.MotivationalMessages
{
    public class MotivationFiltersDTO
    {
        /// <summary>
        /// Selected message types
        /// </summary>
        public List<MessageType> Type { get; set; }
    }
}
