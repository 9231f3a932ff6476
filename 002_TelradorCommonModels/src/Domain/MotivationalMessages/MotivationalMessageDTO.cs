/*
 * Bundles a motivational message with a media file so they travel together; each property is set
 * on its own and may be null.
 */
using Telrador.Common.Models.Media;
using Telrador.Common.Models.MotivationalMessages;

namespace Telrador.Common.Models.Domain.MotivationalMessages
{
    public class MotivationalMessageDTO
    {
        /// <summary>
        /// Media file
        /// </summary>
        public MediaFile MediaFile { get; set; }

        /// <summary>
        /// Domain Model
        /// </summary>
        public MotivationalMessage MotivationalMessage { get; set; }
    }
}
