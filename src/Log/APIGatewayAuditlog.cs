/*
 * One audit row per logged call: caller, method, client, raw request and response, and UTC time.
 */
namespace Log
{
    public class APIGatewayAuditlog
    {
        public int Id { get; set; }
        public int? ClientId { get; set; }
        public string UserId { get; set; }
        public string MethodName { get; set; }
        public string Response { get; set; }
        public string Request { get; set; }
        public DateTime Date { get; set; }
    }
}
