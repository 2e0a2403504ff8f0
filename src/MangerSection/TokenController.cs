/*
 * Issues, refreshes and revokes access tokens at the routes Token, Token/Refresh and Token/Logout.
 * The authentication service checks credentials or a stored manager, and the manager service looks
 * up and removes stored refresh tokens. Each issue or refresh attempt is written to the gateway
 * audit log, with success recorded against the user id and failure against request details. Unlike
 * the other controllers it derives directly from ControllerBase.
 */
using Core.Extension;
using Core.Security;
using Log;
using MangerModel.MangerSection;
using MangerService.MangerSection;
using Microsoft.AspNetCore.Mvc;
using Model.MangerSection;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace MangerServer.Controllers.MangerSection
{
    /// <summary>
    /// The empty class route makes each action's own route the full path.
    /// </summary>
    [Route("")]
    [ApiController]
    public class TokenController : ControllerBase
    {
        private readonly IAuthenticateService _authenticateService;
        private readonly IMangerService _mangerService;
        private readonly IAPIGatewayAuditloggingService _auditloggingService;

        public TokenController(IAuthenticateService authService
                               , IMangerService mangerSer,
                               IAPIGatewayAuditloggingService auditloggingService)
        {
            _authenticateService = authService;
            _mangerService = mangerSer;
            _auditloggingService = auditloggingService;
        }

        [HttpPost]
        [Route("Token")]
        public async Task<IActionResult> RequestToken([FromBody] TokenRequest request)
        {
            if (!ModelState.IsValid)
            {
                // Returns the model validation errors as the 400 body.
                return BadRequest(ModelState);
            }

            IsAuthenticatedModel isAuthenticatedModel = await _authenticateService.IsAuthenticated(request);

            if (isAuthenticatedModel.IsAuthenticated)
            {
                // A successful issue logs the user id and the access token's expiry, not the tokens.
                await _auditloggingService.TokenLog(0, isAuthenticatedModel.IsValidUserModel.UserId, "RequestToken", JsonConvert.SerializeObject(new { isAuthenticatedModel.AccessToken.ExpiresUtc }), null);
                return Ok(isAuthenticatedModel.AccessToken);
            }
            else
            {
                // A failed attempt logs the user name it was tried with, not the password.
                await _auditloggingService.TokenLog(null, null, "RequestToken", null, JsonConvert.SerializeObject(new { request.UserName }));
                // Unauthorized() builds a 401 result, which then becomes the body of a 400
                // response.
                return BadRequest(Unauthorized());
            }
        }

        [HttpPost]
        [Route("Token/Refresh")]
        public async Task<IActionResult> RefreshToken(RefreshTokenRequest refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken.RefreshToken))
            {
                return BadRequest();
            }
            var refreshTokenFromDatabase = await _mangerService.GetRefreshToken(refreshToken.RefreshToken);

            // The stored token is rejected if it is missing, has no manager attached, or expired
            // before the current UTC time; all three give the same auto-logout message.
            if (refreshTokenFromDatabase == null || refreshTokenFromDatabase.Manger == null || refreshTokenFromDatabase.ExpiresUtc < DateTime.UtcNow)
            {
                return BadRequest("Login.AutoLogout");
            }


            // Authentication runs again from the stored manager record, not from credentials, to
            // mint a new access token.
            IsAuthenticatedModel isAuthenticatedModel = await _authenticateService.IsAuthenticated(refreshTokenFromDatabase.Manger);
            if (isAuthenticatedModel.IsAuthenticated)
            {
                await _auditloggingService.TokenLog(0, refreshTokenFromDatabase.Manger.Id, "RefreshToken", JsonConvert.SerializeObject(new { isAuthenticatedModel.AccessToken.ExpiresUtc }), null);
                return Ok(isAuthenticatedModel.AccessToken);
            }
            // On failure the whole refresh request is serialized into the audit entry.
            await _auditloggingService.TokenLog(null, null, "RefreshToken", null, JsonConvert.SerializeObject(refreshToken));
            return BadRequest("Login.AutoLogout");
        }

        [HttpPost]
        [Route("Token/Logout")]
        public async Task<IActionResult> Logout(RefreshTokenRequest refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken.RefreshToken))
            {
                return BadRequest();
            }

            // The removal result is not inspected, so logout returns 200 for any non-empty token.
            await _mangerService.RemoveRefreshToken(refreshToken.RefreshToken);

            return Ok();
        }
    }
}
