/*
 * Wraps one AverageRating value, which is NoRating by default because it is the enum's first
 * member.
 */
using Telrador.Common.Models.Enum;

namespace Telrador.Common.Models.Domain.Shared
{
    public class AverageRatingBindingDTO
    {
        public AverageRating AverageRating { get; set; }
    }
}
