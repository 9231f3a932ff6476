/*
 * Uploads a file or a stream to an Amazon S3 bucket with public read access and returns the file
 * name it was given. Both public methods share one private upload path and differ only in the
 * delegate that sets the request source, either a file path or an input stream. The bucket name
 * and the image and video prefixes come from the first stored ApplicationSettings, or from
 * built-in defaults when none is stored. They are cached in a static field on the first upload.
 */
using System.IO;
using System.Threading.Tasks;
using Amazon;
using Amazon.S3;
using Amazon.S3.Transfer;
using Telrador.Common.Data.Context;
using Telrador.Common.Data.Generic;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Interfaces;

namespace Telrador.Common.Services.Implementation
{
    public class StorageService : IStorageService
    {
        private IApplicationDatabase<ApplicationSettings> _settingsRepo;
        /// <summary>
        /// This field is static, so the first upload in the process fixes the settings for every
        /// instance. A settings row stored later is not read.
        /// </summary>
        private static ApplicationSettings _applicationSettings;

        private string articleFolder = "articles";
        private string audioFolder = "audio";
        private string ebookFolder = "ebooks";
        private string imageFolder = "images";
        private string videoFolder = "projectAttachments";
        private string webArticleFolder = "webarticles";

        private string s3accessKey = "YOUR_S3_ACCESS_KEY";
        private string s3secretKey = "YOUR_S3_SECRET_KEY";
        private string s3bucketName = "example-media-bucket";


        public StorageService(ApplicationDbContext dbContext)
        {
            _settingsRepo = dbContext.GetDb<ApplicationSettings>();
        }

        public async Task<string> UploadFileAsync(string filePath, string fileName, string fileExtension, MediaType type)
        {
            return await UploadTransferUtilityAsync(fileName, fileExtension, type, request =>
            {
                request.FilePath = filePath;
            });
        }

        public async Task<string> UploadStreamAsync(Stream stream, string fileName, string fileExtension, MediaType type)
        {
            return await UploadTransferUtilityAsync(fileName, fileExtension, type, request =>
            {
                request.InputStream = stream;
            });
        }

        private async Task<string> UploadTransferUtilityAsync(string fileName, string fileExtension, MediaType type, System.Action<TransferUtilityUploadRequest> setUploadSource)
        {
            _applicationSettings = _applicationSettings ?? await _settingsRepo.GetFirstAsync() ?? new ApplicationSettings()
            {
                S3BucketUrl = s3bucketName,
                S3UrlImages = imageFolder,
                S3UrlVideos = videoFolder
            };


            var bucketUrlParts = _applicationSettings.S3BucketUrl.Split('/');
            if(bucketUrlParts.Length > 3)
            {
                _applicationSettings.S3BucketUrl = bucketUrlParts[3];
            }

            // This sets the SDK's global configuration for the whole process on every upload: the
            // region is EU Central 1 and logging goes to the console.
            AWSConfigs.RegionEndpoint = RegionEndpoint.EUCentral1;
            AWSConfigs.LoggingConfig.LogTo = Amazon.LoggingOptions.Console;
            // No dot is inserted, so "photo" and ".jpg" give "photo.jpg".
            var key = fileName + fileExtension;
            using (var s3Client = new AmazonS3Client(s3accessKey, s3secretKey, AWSConfigs.RegionEndpoint))
            using (var fileTransferUtility = new TransferUtility(s3Client))
            {
                // Image and video prefixes come from settings and get no "/" added, so they must
                // end with one; avatars go with the images. An unknown media type gives an empty key.
                var keyPath = type == MediaType.Image || type == MediaType.Avatar ? _applicationSettings.S3UrlImages + key :
                type == MediaType.Video ? _applicationSettings.S3UrlVideos + key :
                type == MediaType.Audio ? audioFolder +"/"+ key :
                type == MediaType.Article ? articleFolder +"/"+ key :
                type == MediaType.WebArticle ? webArticleFolder +"/"+ key :
                type == MediaType.EBook ? ebookFolder +"/"+ key : "";


                var uploadRequest = new TransferUtilityUploadRequest()
                {
                    BucketName = _applicationSettings.S3BucketUrl,
                    CannedACL = S3CannedACL.PublicRead,
                    Key = keyPath,
                };

                setUploadSource(uploadRequest);

                await fileTransferUtility.UploadAsync(uploadRequest);
                // Returns the name passed in, not the full key or a URL.
                return fileName;
            }
        }
    }
}
