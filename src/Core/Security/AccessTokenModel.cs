/*
 * Tokens returned at login: a signed JWT, its refresh token and expiry.
 */
namespace Core.Security
{
    public class AccessTokenModel
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public DateTime ExpiresUtc { get; set; }
    }
}
