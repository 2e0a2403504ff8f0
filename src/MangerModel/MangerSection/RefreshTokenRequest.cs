/*
 * Carries a refresh token previously issued alongside an access token.
 */
namespace MangerModel.MangerSection
{
    public class RefreshTokenRequest
    {
        public string RefreshToken { get; set; }
    }
}
