/*
 * Wraps one page of query results as a List<T> and attaches a PageInfo built from the page index,
 * page size and total row count. PageInfo derives the page count and whether earlier or later
 * pages exist, and carries settable strings that the constructor leaves null.
 */
using System;
using System.Collections.Generic;

namespace ShopPrice.Helper
{
    /// <summary>
    /// 一页数据及其分页信息
    /// </summary>
    public class PaginatedList<T> : List<T>
    {
        public PageInfo Page { get; private set; }

        public PaginatedList(IEnumerable<T> items, int pageIndex, int pageSize, int totalCount) : base(items)
        {
            Page = new PageInfo { PageIndex = pageIndex, PageSize = pageSize, TotalCount = totalCount };
        }

        public class PageInfo
        {
            public int PageIndex { get; set; }
            public int PageSize { get; set; }
            public int TotalCount { get; set; }
            /// <summary>
            /// Rounds up so that a partial last page still counts: 11 rows at 10 per page give
            /// Ceiling(1.1) = 2.
            /// </summary>
            public int TotalPages { get { return (int)Math.Ceiling(TotalCount / (double)PageSize); } }
            public bool HasPreviousPage { get { return PageIndex > 1; } }
            public bool HasNextPage { get { return PageIndex < TotalPages; } }
            public string Filter { get; set; }
            public string ActionName { get; set; }
            public string ControllerName { get; set; }
            public string Extens { get; set; }
        }
    }
}
