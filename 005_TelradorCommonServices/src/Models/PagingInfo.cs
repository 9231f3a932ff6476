/*
 * Plain counters for a page: its size, its number, the size requested and the overall total.
 */
namespace Telrador.Common.Services.Models
{
    public class PagingInfo
    {
        public int CurrentCount { get; set; }

        public int CurrentPage { get; set; }

        public int RequestedCount { get; set; }

        public int TotalCount { get; set; }
    }
}
