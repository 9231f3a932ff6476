/*
 * Contract for asking whether the API supports the running app version.
 */
using System.Threading.Tasks;

namespace Telrador.Common.Services.Interfaces
{
	public interface IRemoteConfigurationService
    {
        Task<bool> IsAppVersionSupportedByApi();
    }
}
