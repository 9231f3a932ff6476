using Telrador.Common.Models.Media;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Interfaces
{
	/// <summary>
    /// The media service interface.
    /// </summary>
    public interface IMediaService : IRestService<MediaFile>
    {
        /// <summary>
        /// Saves the media file async.
        /// </summary>
        /// <returns>The media file async.</returns>
        /// <param name="file">File.</param>
        Task<MediaFile> SaveMediaFileAsync(MediaFile file);
    }
}
