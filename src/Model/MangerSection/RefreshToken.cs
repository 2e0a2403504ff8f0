/*
 * Stored refresh token issued at login, with its expiry and the owning administrator's id.
 */
namespace Model.MangerSection
{
    public class RefreshToken
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public DateTime ExpiresUtc { get; set; }
        public string MangerId { get; set; }
        public Manger Manger { get; set; }
    }
}
