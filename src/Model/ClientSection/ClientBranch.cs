/*
 * Stored branch of a client; the inherited IsDeleted and DeletedDate record its deactivation.
 */
using Core;

namespace Model.ClientSection
{
    public class ClientBranch : BaseEntity
    {
        public int ClientId { get; set; }
        public int Code { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
    }
}
