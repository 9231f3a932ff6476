/*
 * Contract for uploading content from a file path or a stream, given a name, extension and
 * MediaType, returning a string.
 */
using System.IO;
using System.Threading.Tasks;
using Telrador.Common.Models.Enum;

namespace Telrador.Common.Services.Interfaces
{
	public interface IStorageService
	{
        Task<string> UploadFileAsync(string filePath, string fileName, string fileExtension, MediaType type);

        Task<string> UploadStreamAsync(Stream stream, string fileName, string fileExtension, MediaType type);
	}
}
