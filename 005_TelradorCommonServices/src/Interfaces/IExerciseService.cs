/*
 * Contract for the exercise REST service. It extends the generic IRestService CRUD and token
 * operations with exercise lookups, per-user favorites, process steps, equipment and workout
 * ideas.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Domain.Processes;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Shared;
using Telrador.Common.Services.Models;

namespace Telrador.Common.Services.Interfaces
{
    public interface IExerciseService : IRestService<Exercise>
    {
        /// <summary>
        /// Paired with RemoveFromFavoritesAsync, which takes the same user and item identifiers.
        /// </summary>
        Task AddToFavoritesAsync(ShortGuid userId, ShortGuid itemId);

        Task<PagingDTO<Exercise>> FilterByNameAsync(PagingParamsDTO dto);

        /// <summary>
        /// These three lookups take a plain Guid, while the other identifiers in this contract are
        /// ShortGuid.
        /// </summary>
        Task<List<BodyZone>> GetAllBodyZonesAsync(Guid userId);

        Task<List<Function>> GetAllFunctionsAsync(Guid userId);

        Task<List<ProcessDTO>> GetAllProcessStepsAsync(Guid exerciseId);

        Task<Exercise> GetByIdAsync(ShortGuid id);

        Task<List<Equipment>> GetExerciseEquipmentAsync(ShortGuid exerciseId);

        Task<List<Exercise>> GetExerciseFavoritesAsync(ShortGuid id);

        Task<UserWorkout> GetWorkoutIdeaAsync(ShortGuid id, bool newSet = false);

        Task RemoveFromFavoritesAsync(ShortGuid userId, ShortGuid itemId);

        /// <summary>
        /// Reports its outcome as a bool instead of returning the workout.
        /// </summary>
        Task<bool> StartUserWorkoutAsync(ShortGuid workoutId);

        Task UpdateWorkoutIdeaAsync(ShortGuid workoutId, UserWorkout item);
    }
}
