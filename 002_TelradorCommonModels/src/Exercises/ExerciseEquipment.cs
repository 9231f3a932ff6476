using Telrador.Common.Models.Shared;
using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Join row linking an exercise to a piece of equipment. Only the ids are stored.
    /// </summary>
    public class ExerciseEquipment
    {
        /// <summary>
        /// Reference to equipment
        /// </summary>
        [Ignore]
        public virtual Equipment Equipment
        {
            get;
            set;
        }

        /// <summary>
        /// Equipment Id
        /// </summary>
        public Guid EquipmentId
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise Id
        /// </summary>
        public Guid ExerciseId
        {
            get;
            set;
        }

        /// <summary>
        /// Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id
        {
            get;
            set;
        }
    }
}
