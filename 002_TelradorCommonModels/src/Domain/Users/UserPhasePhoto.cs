/*
 * Links a user phase to a photo taken on a given date, and StartOfPhase flags a photo from the
 * start of the phase. Only the Guid keys and plain values are mapped.
 */
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Users;
using System;
using SQLite;

namespace Telrador.Common.Models.Domain.Users
{
    public class UserPhasePhoto
    {
        public DateTime DateTaken
        {
            get;
            set;
        }

        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// sqlite-net skips this property, so only PhotoId is stored and the object must be set
        /// elsewhere.
        /// </summary>
        [Ignore]
        public virtual MediaFile Photo
        {
            get;
            set;
        }

        public Guid PhotoId
        {
            get;
            set;
        }

        public bool StartOfPhase
        {
            get;
            set;
        }

        [Ignore]
        public virtual UserPhase UserPhase
        {
            get;
            set;
        }

        public Guid UserPhaseId
        {
            get;
            set;
        }
    }
}
