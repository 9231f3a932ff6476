/*
 * Contract for a LocalSettings record that is added, read, updated and deleted without any key. It
 * also sets and checks an allergens-card-discarded flag.
 */
using System.Threading.Tasks;
using Telrador.Common.Models.Domain.Settings;

namespace Telrador.Common.Services.Interfaces
{
	public interface ILocalSettingsService
    {
        Task<bool> UpdateLocalSettingsAsync(LocalSettings localSettings);

        Task<bool> AddLocalSettingsServiceAsync(LocalSettings localSettings);

        Task<LocalSettings> GetLocalSettingsServiceAsync();

        Task<bool> DeleteLocalSettingsAsync();

        Task SetAlergensCardDiscardedAsync();

        Task<bool> CheckAlergensCardDiscardedAsync();
    }
}
