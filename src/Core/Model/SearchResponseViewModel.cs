/*
 * Paged result: the total matching count and one page of rows.
 */
namespace Core.Model
{
    public class SearchResponseViewModel
    {
        public int TotalCount { get; set; }
        public object Data { get; set; }
    }
}
