/*
 * Paged administrator search with an optional name filter.
 */
using MangerModel.Global;

namespace MangerModel.MangerSection
{
    public class MangerSearchModel : BaseSearchModel
    {
        public string Name { get; set; }
    }
}
