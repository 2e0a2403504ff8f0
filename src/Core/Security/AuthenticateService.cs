/*
 * Checks an administrator's user name and password against the stored hash and, on success, issues
 * a signed JWT carrying the administrator's Id plus a new random refresh token saved to the
 * database. The TokenRequest overload only verifies credentials and then delegates to the Manger
 * overload, which can also issue tokens for an administrator already identified another way. Token
 * lifetimes and the signing key come from configuration.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using Model.MangerSection;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;

namespace Core.Security
{
    public class AuthenticateService : IAuthenticateService
    {
        private readonly MangerDbContext _context;
        private readonly IConfiguration _configuration;

        public AuthenticateService(MangerDbContext context, IConfiguration configuration)
        {
            _context = context;
            _configuration = configuration;
        }

        public async Task<IsAuthenticatedModel> IsAuthenticated(TokenRequest request)
        {
            var manger = await _context.Mangers.FirstOrDefaultAsync(m => m.UserName == request.UserName);
            // An unknown user name and a wrong password both return the default model with
            // IsAuthenticated false, so callers cannot tell them apart.
            if (manger == null || new PasswordHasher<Manger>().VerifyHashedPassword(manger, manger.PasswordHash, request.Password) == PasswordVerificationResult.Failed)
                return new IsAuthenticatedModel();
            return await IsAuthenticated(manger);
        }

        public async Task<IsAuthenticatedModel> IsAuthenticated(Manger manger)
        {
            // Example: Jwt:AccessTokenMinutes of 30 gives an expiry 30 minutes from now; a missing
            // setting reads as 0.
            var expiresUtc = DateTime.UtcNow.AddMinutes(_configuration.GetValue<int>("Jwt:AccessTokenMinutes"));
            var token = new JwtSecurityToken(
                claims: new[] { new Claim(ClaimTypes.NameIdentifier, manger.Id) },
                expires: expiresUtc,
                signingCredentials: new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_configuration["Jwt:Key"])), SecurityAlgorithms.HmacSha256));
            var refreshToken = new RefreshToken
            {
                Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)),
                ExpiresUtc = DateTime.UtcNow.AddDays(_configuration.GetValue<int>("Jwt:RefreshTokenDays")),
                MangerId = manger.Id
            };
            _context.RefreshTokens.Add(refreshToken);
            await _context.SaveChangesAsync();
            return new IsAuthenticatedModel
            {
                IsAuthenticated = true,
                IsValidUserModel = new IsValidUserModel { UserId = manger.Id, UserName = manger.UserName },
                AccessToken = new AccessTokenModel { Token = new JwtSecurityTokenHandler().WriteToken(token), RefreshToken = refreshToken.Token, ExpiresUtc = expiresUtc }
            };
        }
    }
}
