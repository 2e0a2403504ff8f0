/*
 * Stored client user account with a string Id, the password kept only as a hash, and its creating
 * administrator in CreatedBy.
 */
namespace Model.ClientUserSection
{
    public class ClientUser
    {
        public string Id { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string PasswordHash { get; set; }
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
    }
}
