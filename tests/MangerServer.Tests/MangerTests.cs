using Core;
using Microsoft.Extensions.DependencyInjection;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace MangerServer.Tests
{
    public class MangerTests : IClassFixture<ApiFactory>
    {
        private readonly ApiFactory _factory;

        public MangerTests(ApiFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task ApiWithoutTokenAnswers401()
        {
            var response = await _factory.CreateClient().GetAsync("/api/ClientBank/GetAll");
            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }

        [Fact]
        public async Task SignInOpensApiAndIsLogged()
        {
            var client = await _factory.SignIn();
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/api/ClientBank/GetAll")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _factory.RequestToken("admin", "wrong")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _factory.RequestToken("", "Admin@123")).StatusCode);
            using var scope = _factory.Services.CreateScope();
            var logs = scope.ServiceProvider.GetRequiredService<MangerDbContext>().APIGatewayAuditlogs.ToList();
            Assert.Contains(logs, l => l.MethodName == "RequestToken" && l.UserId != null);
            Assert.Contains(logs, l => l.MethodName == "RequestToken" && l.UserId == null && l.Request.Contains("wrong"));
        }

        [Fact]
        public async Task RefreshAndLogout()
        {
            var token = await (await _factory.RequestToken("admin", "Admin@123")).Content.ReadFromJsonAsync<JsonElement>();
            var refreshToken = new { refreshToken = token.GetProperty("refreshToken").GetString() };
            var client = _factory.CreateClient();
            var refreshed = await client.PostAsJsonAsync("/Token/Refresh", refreshToken);
            Assert.Equal(HttpStatusCode.OK, refreshed.StatusCode);
            var refreshedClient = _factory.CreateClient();
            refreshedClient.DefaultRequestHeaders.Authorization = new("Bearer", (await refreshed.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("token").GetString());
            Assert.Equal(HttpStatusCode.OK, (await refreshedClient.GetAsync("/api/ClientBank/GetAll")).StatusCode);
            var unknown = await client.PostAsJsonAsync("/Token/Refresh", new { refreshToken = "unknown" });
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
            Assert.Equal("Login.AutoLogout", await unknown.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/Token/Refresh", new { refreshToken = "" })).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync("/Token/Logout", refreshToken)).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/Token/Refresh", refreshToken)).StatusCode);
        }

        [Fact]
        public async Task AdministratorsAreManaged()
        {
            var client = await _factory.SignIn();
            var inserted = await client.PostAsJsonAsync("/api/Manger/Insert", new { name = "Second", userName = "second", password = "pass2" });
            var id = (await inserted.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString();
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/api/Manger/Insert", new { name = "Other", userName = "second", password = "x" })).StatusCode);
            await _factory.SignIn("second", "pass2");
            var edited = await client.PutAsJsonAsync("/api/Manger/Edit", new { id, name = "Renamed", userName = "second" });
            Assert.Equal(HttpStatusCode.OK, edited.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync("/api/Manger/Edit", new { id = "unknown", name = "X" })).StatusCode);
            var found = await client.GetFromJsonAsync<JsonElement>($"/api/Manger/GetById/{id}");
            Assert.Equal("Renamed", found.GetProperty("name").GetString());
            Assert.Equal(JsonValueKind.Null, found.GetProperty("password").ValueKind);
            var search = await (await client.PostAsJsonAsync("/api/Manger/Search", new { name = "Renam" })).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(1, search.GetProperty("totalCount").GetInt32());
            Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"/api/Manger/Delete/{id}")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.DeleteAsync($"/api/Manger/Delete/{id}")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync($"/api/Manger/GetById/{id}")).StatusCode);
        }

        [Fact]
        public async Task ChangePasswordKeepsOnlyTheNewOne()
        {
            var admin = await _factory.SignIn();
            await admin.PostAsJsonAsync("/api/Manger/Insert", new { name = "Third", userName = "third", password = "old" });
            var client = await _factory.SignIn("third", "old");
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/api/Manger/ChangePassword", new { oldPassword = "wrong", newPassword = "new" })).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync("/api/Manger/ChangePassword", new { oldPassword = "old", newPassword = "new" })).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _factory.RequestToken("third", "old")).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await _factory.RequestToken("third", "new")).StatusCode);
        }
    }
}
