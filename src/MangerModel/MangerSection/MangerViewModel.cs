/*
 * Administrator as exchanged with callers; Password has no counterpart on the Manger entity.
 */
namespace MangerModel.MangerSection
{
    public class MangerViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
