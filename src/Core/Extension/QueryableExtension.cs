/*
 * Turns a query into one page plus the total row count, using two database queries. Pages start at
 * 1: page 2 with size 10 skips 10 rows.
 */
using Core.Model;
using MangerModel.Global;
using Microsoft.EntityFrameworkCore;

namespace Core.Extension
{
    public static class QueryableExtension
    {
        public static async Task<SearchResponseViewModel> ToSearchResponse<T>(this IQueryable<T> query, BaseSearchModel model)
        {
            return new SearchResponseViewModel
            {
                TotalCount = await query.CountAsync(),
                Data = await query.Skip((model.PageNumber - 1) * model.PageSize).Take(model.PageSize).ToListAsync()
            };
        }
    }
}
