/*
 * Stored administrator account; its Id goes into the JWT, and the password is kept only as a hash.
 */
namespace Model.MangerSection
{
    public class Manger
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string PasswordHash { get; set; }
    }
}
