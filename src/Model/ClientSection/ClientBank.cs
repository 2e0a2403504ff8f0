/*
 * Stored bank record of a client, with the audit columns of BaseEntity.
 */
using Core;

namespace Model.ClientSection
{
    public class ClientBank : BaseEntity
    {
        public int ClientId { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
    }
}
