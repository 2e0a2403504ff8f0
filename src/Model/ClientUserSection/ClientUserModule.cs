/*
 * Grants one module to one client user within one client.
 */
namespace Model.ClientUserSection
{
    public class ClientUserModule
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public string ClientUserId { get; set; }
        public int ModuleId { get; set; }
    }
}
