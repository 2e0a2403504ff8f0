/*
 * Paging input: pages start at 1, with ten rows each by default.
 */
namespace MangerModel.Global
{
    public class BaseSearchModel
    {
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
    }
}
