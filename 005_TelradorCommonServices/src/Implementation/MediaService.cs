/*
 * Sends media files to the backend through the generic REST base class, which it configures with
 * the "media" endpoint.
 */
using Telrador.Common.Data.Context;
using Telrador.Common.Data.Helpers;
using Telrador.Common.Models.Media;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class MediaService : RestService<MediaFile>, IMediaService
    {
        #region Construction
        public MediaService( ApplicationDbContext dbContext) : base(dbContext)
        {

        }

        protected override string ServiceEndpoint => "media";
        #endregion

        public async Task<MediaFile> SaveMediaFileAsync(MediaFile file)
        {
            // Posts the file to the "saveMedia" action, passing its Id as a ShortGuid, and returns
            // the MediaFile from the response.
            return await CustomPostAsync<MediaFile, MediaFile, ShortGuid>(file, file.Id.ToShortGuid(), "saveMedia", true);
        }
    }
}
