using Newtonsoft.Json;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Domain.Exercises;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Shared;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Telrador.Common.Models.Domain.Processes;

namespace Telrador.Common.Services.Implementation
{
    /// <summary>
    /// This is the web service for operations on the Exercise entitiy
    /// </summary>
    public class ExerciseService : RestService<Exercise>, IExerciseService
    {
        public ExerciseService(ApplicationDbContext dbContext) : base(dbContext)
        {
        }

        protected override string ServiceEndpoint => "exercises";

        /// <summary>
        /// Accepts favorite
        /// </summary>
        /// <param name="userId">User id, user that creates fav</param>
        /// <param name="itemId">Item that will be used for fav</param>
        public async Task AddToFavoritesAsync(ShortGuid userId, ShortGuid itemId)
        {
            // The item id is posted as a string in the body, and the user id goes in the route.
            await CustomPostAsync(itemId.ToString(), userId, "addFavorite", true);
        }

        public async Task<PagingDTO<Exercise>> FilterByNameAsync(PagingParamsDTO dto)
        {
            // "name" fills the route id slot, so the backend route reads as filter/name.
            return await CustomPostAsync<PagingDTO<Exercise>, PagingParamsDTO, string>(dto, "name", "filter", true);
        }

        /// <summary>
        /// Returns list of all body zones without filters.
        /// </summary>
        public async Task<List<BodyZone>> GetAllBodyZonesAsync(Guid userId)
        {
            return await RequestCustomEndpoint<List<BodyZone>>(userId, "allBodyZones", true);
        }

        /// <summary>
        /// Returns list of all functions without filters.
        /// </summary>
        public async Task<List<Function>> GetAllFunctionsAsync(Guid userId)
        {
            return await RequestCustomEndpoint<List<Function>>(userId, "allFunctions", true);
        }

        /// <summary>
        /// Returns exercise by id.
        /// </summary>
        public async Task<Exercise> GetByIdAsync(ShortGuid id)
        {
            return await RequestCustomEndpoint<Exercise>(id, "getSingle", true);
        }

        /// <summary>
        /// Returns list of exercise equipment.
        /// </summary>
        public async Task<List<Equipment>> GetExerciseEquipmentAsync(ShortGuid exerciseId)
        {
            return await RequestCustomEndpoint<List<Equipment>>(exerciseId, "equipment", true);
        }

        /// <summary>
        /// Gets list of all favorites.
        /// </summary>
        /// <param name="id">User Id</param>
        public async Task<List<Exercise>> GetExerciseFavoritesAsync(ShortGuid id)
        {
           return await RequestCustomEndpoint<List<Exercise>>(id, "favorites", true);
        }

        public async Task<List<ProcessDTO>> GetAllProcessStepsAsync(Guid exerciseId)
        {
            return await RequestCustomEndpoint<List<ProcessDTO>>(exerciseId, "processes", true);
        }

        /// <summary>
        /// Gets random exercise idea based on user parameters
        /// </summary>
        /// <param name="id">User Id</param>
        /// <param name="newSet">Get new set or take unresolved from database by inspiration Id</param>
        /// <returns>Exercise idea</returns>
        public async Task<UserWorkout> GetWorkoutIdeaAsync(ShortGuid id, bool newSet = false)
        {
            // The current UTC date is sent so the backend decides which idea applies today.
            var parameters = new WorkoutParameterBindingDTO()
            {
                NewSet = newSet,
                CurrentDate = DateTime.UtcNow
            };
            // When newSet is false, the backend can return an idea that is still unresolved
            // instead of creating a new one.
            return await CustomPostAsync<UserWorkout, WorkoutParameterBindingDTO, ShortGuid>(parameters, id, "ideas", true);
        }

        /// <summary>
        /// Removes entity from favorites.
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="itemId">Item that will be used for fav</param>
        public async Task RemoveFromFavoritesAsync(ShortGuid userId, ShortGuid itemId)
        {
            await CustomPostAsync(itemId.ToString(), userId, "removeFavorite", true);
        }

        /// <summary>
        /// Tells web side that workout has started.
        /// </summary>
        /// <param name="workoutId">The id of workout</param>
        public async Task<bool> StartUserWorkoutAsync(ShortGuid workoutId)
        {
            // The raw response is kept so the status code can be checked without deserializing a
            // body.
            var result = await RequestCustomEndpointWithoutDeserializeAsync(workoutId, "startWorkout", true);
            try
            {
                // Any failure status gives false, not an exception, so callers only test the
                // result.
                await result.EnsureSuccessStatusCodeAsync();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Updates side info about workout.
        /// </summary>
        /// <param name="workoutId">The id of workout</param>
        public async Task UpdateWorkoutIdeaAsync(ShortGuid workoutId, UserWorkout item)
        {
            await CustomPostAsync(item, workoutId, "updateIdea", true);
        }
    }
}
