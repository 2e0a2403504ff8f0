/*
 * New password for a client user, set without checking the old one.
 */
namespace MangerModel.ClientUserSection
{
    public class UpdatePasswordViewModel
    {
        public string Id { get; set; }
        public string NewPassword { get; set; }
    }
}
