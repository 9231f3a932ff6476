using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Source for an exercise. It can be a link, a media item, or both. ExerciseId is nullable.
    /// </summary>
    public class Source
    {
        /// <summary>
        /// Source author
        /// </summary>
        public string Author
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise Id
        /// </summary>
        public Guid? ExerciseId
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
        /// Source link - source URL
        /// </summary>
        public string Link
        {
            get;
            set;
        }

        /// <summary>
        /// Media Id - if article or video
        /// </summary>
        public Guid? MediaId
        {
            get;
            set;
        }
    }
}
