/*
 * Profile row holding a user's body measurements, targets, activity factors and program flags,
 * linked to User by UserId. Most measurements are nullable floats, so code that computes from them
 * has to handle missing values. Avatar and Country are marked Ignore, leaving AvatarId and the
 * nullable CountryId stored.
 */
using Telrador.Common.Models.Shared;
using System;
using System.ComponentModel;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserProfile
    {
        /// <summary>
        /// DefaultValue is descriptive metadata only. It does not set the property, which starts
        /// false as a bool anyway.
        /// </summary>
        [DefaultValue(false)]
        public bool AcceptedTerms { get; set; }
        public float? ActivityFactor { get; set; }
        public float? ActivityFactorSport { get; set; }
        public float? ActivityFactorWork { get; set; }
		[Ignore]
        public virtual Avatar Avatar { get; set; }
        public Guid AvatarId { get; set; }
        public float? BMR { get; set; }
        public float? BodyFat { get; set; }
        [Ignore]
        public virtual Country Country { get; set; }
        public Guid? CountryId { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public bool DisplayMotivationalMessages { get; set; }
        public float? FitnessIndex { get; set; }
        public string FullName { get; set; }
        public int? Gender { get; set; }
        public float? Height { get; set; }
        public float? HipCircumference { get; set; }
        public float? HipCircumferenceTarget { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public bool IsArchived { get; set; }
        public DateTimeOffset LastNotificationDate { get; set; }
        public int MotivationalMessageFrequency { get; set; }
        public float? MuscleRate { get; set; }
        public int NeededDietPhases { get; set; }
        public bool ProgramStarted { get; set; }
        public float? TargetWeight { get; set; }
        public Guid UserId { get; set; }
        public float? WaistCircumference { get; set; }
        public float? WaistCircumferenceTarget { get; set; }
        /// <summary>
        /// Stored on its own and not computed here from WaistCircumference and HipCircumference, so
        /// it can drift from them unless whoever writes them updates it.
        /// </summary>
        public float? WaistHipRatio { get; set; }
        public float? Weight { get; set; }
    }
}
