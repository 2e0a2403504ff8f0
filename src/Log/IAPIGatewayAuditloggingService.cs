/*
 * Contract for recording one audit row per API call.
 */
namespace Log
{
    public interface IAPIGatewayAuditloggingService
    {
        Task TokenLog(int? clientId, string userId, string methodName, string response, string request);
    }
}
