/*
 * Password change for a client user; OldPassword must match before NewPassword is stored.
 */
namespace MangerModel.ClientUserSection
{
    public class ChangeClientUserLoginCreditional
    {
        public string Id { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
