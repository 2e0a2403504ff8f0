/*
 * Client user filters; a null ClientId or empty Name means no filter.
 */
using MangerModel.Global;

namespace MangerModel.ClientUserSection
{
    public class ClientUserSearchModel : BaseSearchModel
    {
        public int? ClientId { get; set; }
        public string Name { get; set; }
    }
}
