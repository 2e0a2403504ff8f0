/*
 * Login result; when IsAuthenticated is false, the user and token parts stay null.
 */
namespace Core.Security
{
    public class IsAuthenticatedModel
    {
        public bool IsAuthenticated { get; set; }
        public IsValidUserModel IsValidUserModel { get; set; }
        public AccessTokenModel AccessToken { get; set; }
    }
}
