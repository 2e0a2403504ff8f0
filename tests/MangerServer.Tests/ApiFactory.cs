using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace MangerServer.Tests
{
    // Starts the real Program on a SQLite file of its own.
    public class ApiFactory : WebApplicationFactory<Program>
    {
        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:Default", $"Data Source=test-{Guid.NewGuid()}.db");
        }

        public async Task<HttpResponseMessage> RequestToken(string userName, string password)
        {
            return await CreateClient().PostAsJsonAsync("/Token", new { userName, password });
        }

        public async Task<HttpClient> SignIn(string userName = "admin", string password = "Admin@123")
        {
            var token = await (await RequestToken(userName, password)).Content.ReadFromJsonAsync<JsonElement>();
            var client = CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.GetProperty("token").GetString());
            return client;
        }
    }
}
