/*
 * User row for sqlite-net that stores only Email, Id, LastLoginDate and Locale. Every other member
 * is a navigation marked Ignore, pointing to the profile or to collections of settings, allergies,
 * phases, answers, reasons, and exercise, recipe, supplement and weight history. Each of those
 * child types carries its own UserId, so they live in separate tables, and saving or reading a
 * User does not touch them.
 */
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Settings;
using Telrador.Core.QuestionsAndReasons;
using System;
using System.Collections.Generic;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class User
    {
        public string Email { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        /// <summary>
        /// DateTime carries no offset, so whoever sets this decides which clock it is measured
        /// against.
        /// </summary>
        public DateTime LastLoginDate { get; set; }
        public string Locale { get; set; }
        [Ignore]
        public virtual ICollection<NotificationSettings> NotificationSettings { get; set; }

        [Ignore]
        public virtual ICollection<UserAllergy> UserAllergies { get; set; }
        [Ignore]
        public virtual ICollection<UserExercise> UserExerciseHistory { get; set; }
        [Ignore]
        public virtual ICollection<UserPhase> UserPhase { get; set; }
        [Ignore]
        public virtual UserProfile UserProfile { get; set; }
        [Ignore]
        public virtual ICollection<UserQuestionAnswer> UserQuestionAnswers { get; set; }
        [Ignore]
        public virtual ICollection<UserReason> UserReasons { get; set; }

        [Ignore]
        public virtual ICollection<UserRecipe> UserRecipeHistory { get; set; }
        [Ignore]
        public virtual ICollection<UserSupplement> UserSupplementHistory { get; set; }
        [Ignore]
        public virtual ICollection<UserWeight> UserWeightHistory { get; set; }
    }
}
