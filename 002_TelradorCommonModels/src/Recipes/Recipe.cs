/*
 * Recipe row for sqlite-net. Creator and FeaturedImage are marked Ignore, so the nullable
 * CreatorId and FeaturedImageId are what persists, and either of them may be null.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Recipes
{
    public partial class Recipe
    {
        public AverageRating AverageRating { get; set; }

        [Ignore]
        public virtual User Creator { get; set; }
        public Guid? CreatorId { get; set; }
        public string Description { get; set; }

        [Ignore]
        public virtual MediaFile FeaturedImage { get; set; }
        public Guid? FeaturedImageId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Kept apart from Name, and nothing here derives it, so code that changes Name has to
        /// update this too.
        /// </summary>
        public string NormalizedName { get; set; }
        public string Source { get; set; }
    }
}
