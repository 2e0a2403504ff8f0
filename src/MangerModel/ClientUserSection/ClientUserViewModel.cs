/*
 * Client user as exchanged with callers; Password has no counterpart on ClientUser, so it is
 * hashed on insert and stays null in results.
 */
namespace MangerModel.ClientUserSection
{
    public class ClientUserViewModel
    {
        public string Id { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
    }
}
