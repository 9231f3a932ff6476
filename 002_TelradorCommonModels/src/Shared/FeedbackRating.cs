/*
 * Rates feedback from None (0) up to StronglyLikes (5), rising with how much it is liked.
 */
namespace Telrador.Common.Models.Shared
{
    public enum FeedbackRating
    {
        None,
        StronglyDislikes,
        Dislikes,
        Neutral,
        Likes,
        StronglyLikes
    }
}
