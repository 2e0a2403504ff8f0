/*
 * A client user's complete permission list; saving replaces the stored one.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserPermissionSaveViewModel
    {
        public string ClientUserId { get; set; }
        public List<int> PermissionIds { get; set; }
    }
}
