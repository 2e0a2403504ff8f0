/*
 * Identity of the administrator who signed in, returned with the tokens.
 */
namespace Core.Security
{
    public class IsValidUserModel
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
    }
}
