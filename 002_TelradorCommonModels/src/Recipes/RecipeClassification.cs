/*
 * Assigns a RecipeType to a recipe. The Recipe and Type objects are marked Ignore, so only
 * RecipeId and RecipeTypeId link them.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Recipes
{
    public partial class RecipeClassification
    {
        [PrimaryKey]
        public Guid Id { get; set; }
 
        [Ignore]
        public virtual Recipe Recipe { get; set; }
        public Guid RecipeId { get; set; }
        public Guid RecipeTypeId { get; set; }
        [Ignore]
        public virtual RecipeType Type { get; set; }

    }
}
