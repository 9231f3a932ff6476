/*
 * Holds a user's exercise filter choices as four lists: Guids for body zones, functions and
 * phases, plus Intensity values. The full constructor keeps the given list references as they are,
 * with no copy and no null check.
 */
using Telrador.Common.Models.Enum;
using System;
using System.Collections.Generic;

namespace Telrador.Common.Models.Domain.Exercises
{
    public class ExerciseFiltersDTO
    {
        public ExerciseFiltersDTO(List<Guid> selectedBodyZones, List<Guid> selectedFunctions, List<Intensity> selectedIntensities, List<Guid> selectedPhases)
        {
            SelectedBodyZones = selectedBodyZones;
            SelectedFunctions = selectedFunctions;
            SelectedIntensities = selectedIntensities;
            SelectedPhases = selectedPhases;
        }

        /// <summary>
        /// Leaves all four lists null until a caller sets them.
        /// </summary>
        public ExerciseFiltersDTO()
        {
        }

        public List<Guid> SelectedBodyZones
        {
            get;
            set;
        }

        public List<Guid> SelectedFunctions
        {
            get;
            set;
        }

        public List<Intensity> SelectedIntensities
        {
            get;
            set;
        }

        public List<Guid> SelectedPhases
        {
            get;
            set;
        }
    }
}
