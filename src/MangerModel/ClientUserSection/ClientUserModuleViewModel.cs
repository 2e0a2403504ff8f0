/*
 * A client user's complete module list; saving replaces any stored list.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserModuleViewModel
    {
        public int ClientId { get; set; }
        public string ClientUserId { get; set; }
        public List<int> ModuleIds { get; set; }
    }
}
