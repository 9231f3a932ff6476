using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Exercise stored in SQLite. Properties marked [Ignore] are not persisted, so they need to be
    /// filled after loading.
    /// </summary>
    public class Exercise
    {
        /// <summary>
        /// Exercise average rating
        /// </summary>
        public AverageRating AverageRating
        {
            get;
            set;
        }

        /// <summary>
        /// Creator - more than one user can create an exercise
        /// </summary>
        [Ignore]
        public virtual User Creator
        {
            get;
            set;
        }

        /// <summary>
        /// Creator Id
        /// </summary>
        public Guid? CreatorId
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise description
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise image
        /// </summary>
        [Ignore]
        public virtual MediaFile FeaturedImage
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise image Id
        /// </summary>
        public Guid? FeaturedImageId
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

        /// <summary>
        /// Intensity level - Easy/Medium/Hard
        /// </summary>
        public int? Intensity
        {
            get;
            set;
        }

        /// <summary>
        /// If the exercise is active
        /// </summary>
        public bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise name - used for the exercises list view
        /// </summary>
        public string Name
        {
            get;
            set;
        }
    }
}
