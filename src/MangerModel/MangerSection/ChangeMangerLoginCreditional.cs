/*
 * Old and new password; the administrator comes from the caller's id.
 */
namespace MangerModel.MangerSection
{
    public class ChangeMangerLoginCreditional
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
