/*
 * Grants one permission id to one client user.
 */
namespace Model.ClientUserSection
{
    public class ClientUserPermission
    {
        public int Id { get; set; }
        public string ClientUserId { get; set; }
        public int PermissionId { get; set; }
    }
}
