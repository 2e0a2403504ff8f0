/*
 * Login contract: verify credentials, or issue tokens for a known administrator.
 */
using Model.MangerSection;

namespace Core.Security
{
    public interface IAuthenticateService
    {
        Task<IsAuthenticatedModel> IsAuthenticated(TokenRequest request);
        Task<IsAuthenticatedModel> IsAuthenticated(Manger manger);
    }
}
