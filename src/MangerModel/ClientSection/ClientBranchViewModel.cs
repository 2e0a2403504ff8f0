/*
 * Branch of a client as read and written by ClientBranchService; IsDeleted and DeletedDate expose
 * the state set by Deactivate.
 */
namespace MangerModel.ClientSection
{
    public class ClientBranchViewModel
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public int Code { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? DeletedDate { get; set; }
    }
}
