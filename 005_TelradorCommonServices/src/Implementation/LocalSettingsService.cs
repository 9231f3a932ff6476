/*
 * Stores the app's local settings as records in the local database and hands them to callers.
 * Every read uses the first stored record. Replacing settings deletes all records and then adds
 * the new one. The allergens-card flag is read and set through that same first record.
 */
using Telrador.Common.Data.Context;
using Telrador.Common.Data.Generic;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Services.Interfaces;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class LocalSettingsService : ILocalSettingsService
    {
        private readonly IApplicationDatabase<LocalSettings> _localSettingsRepo;

        public LocalSettingsService(ApplicationDbContext dbContext)
        {
            // The repository is taken from the context once, at construction, and reused by every
            // method.
            _localSettingsRepo = dbContext.GetDb<LocalSettings>();
        }

        public Task<bool> AddLocalSettingsServiceAsync(LocalSettings localSettings) => _localSettingsRepo.AddAsync(localSettings);

        public async Task<bool> CheckAlergensCardDiscardedAsync()
        {
            var localSettings = await _localSettingsRepo.GetFirstAsync();
            // With no stored record the card counts as not discarded.
            return localSettings?.AllergensDiscarded ?? false;
        }

        public Task<bool> DeleteLocalSettingsAsync() => _localSettingsRepo.DeleteAllAsync();

        public Task<LocalSettings> GetLocalSettingsServiceAsync() => _localSettingsRepo.GetFirstAsync();

        public async Task SetAlergensCardDiscardedAsync()
        {
            var localSettings = await _localSettingsRepo.GetFirstAsync();
            // When nothing is stored yet, a new record is created so the flag can still be saved.
            localSettings = localSettings ?? new LocalSettings();
            localSettings.AllergensDiscarded = true;
            await _localSettingsRepo.AddAsync(localSettings);
        }

        public async Task<bool> UpdateLocalSettingsAsync(LocalSettings localSettings)
        {
            // The delete's result is not checked, and the returned value reflects only the add, so
            // a failed add leaves no settings stored.
            await DeleteLocalSettingsAsync();
            return await AddLocalSettingsServiceAsync(localSettings);
        }
    }
}
