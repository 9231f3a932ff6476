/*
 * Wraps one page of results together with its paging counts. The main constructor copies the
 * counts into the PagingInfo. The parameterless constructor builds an empty first page.
 */
using System.Collections.Generic;

namespace Telrador.Common.Services.Models
{
    /// <summary>
    /// Model for paging
    /// </summary>
    /// <typeparam name="T">Generic generator type model</typeparam>
    public class PagingDTO<T> where T: class
    {
        public PagingDTO(List<T> modelList, int totalCount = 0, int requestedCount = 0, int currentPage = 1, int currentCount = 0)
        {
            ModelList = modelList;
            PagingInfo.TotalCount = totalCount;
            PagingInfo.RequestedCount = requestedCount;
            PagingInfo.CurrentPage = currentPage;
            PagingInfo.CurrentCount = currentCount;
            // The list's real size wins over the count passed in: a 7-item list given currentCount
            // 10 stores 7. A null list throws here.
            if (modelList.Count != currentCount)
            {
                PagingInfo.CurrentCount = modelList.Count;
            }
        }

        public PagingDTO()
            : this(new List<T>(), 0, 0, 1, 0)
        {
        }

        public PagingInfo PagingInfo { get; set; } = new PagingInfo();
        public List<T> ModelList { get; set; }
    }
}
