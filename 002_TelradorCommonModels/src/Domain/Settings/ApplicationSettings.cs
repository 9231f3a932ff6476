/*
 * Holds application settings that sqlite-net maps with Id as the primary key: a bucket URL,
 * separate image and video URLs and a shop link, all kept as strings with no checks.
 */
using SQLite;
using System;

namespace Telrador.Common.Models.Domain.Settings
{
    public class ApplicationSettings
    {
        /// <summary>
        /// Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id
        {
            get;
            set;
        }

        public string S3BucketUrl
        {
            get;
            set;
        }

        public string S3UrlImages
        {
            get;
            set;
        }

        public string S3UrlVideos
        {
            get;
            set;
        }

        public string ShopifyLink
        {
            get;
            set;
        }
    }
}
