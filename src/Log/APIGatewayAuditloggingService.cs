/*
 * Writes one audit row per call, stamped with the current UTC time and saved at once. It uses the
 * injected MangerDbContext, so SaveChangesAsync also commits any other pending changes tracked by
 * that context.
 */
using Core;

namespace Log
{
    public class APIGatewayAuditloggingService : IAPIGatewayAuditloggingService
    {
        private readonly MangerDbContext _context;

        public APIGatewayAuditloggingService(MangerDbContext context)
        {
            _context = context;
        }

        public async Task TokenLog(int? clientId, string userId, string methodName, string response, string request)
        {
            _context.APIGatewayAuditlogs.Add(new APIGatewayAuditlog { ClientId = clientId, UserId = userId, MethodName = methodName, Response = response, Request = request, Date = DateTime.UtcNow });
            await _context.SaveChangesAsync();
        }
    }
}
