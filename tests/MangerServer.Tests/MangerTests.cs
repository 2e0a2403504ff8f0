using Core;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static System.Net.HttpStatusCode;

namespace MangerServer.Tests
{
    public class MangerTests(ApiFactory factory) : IClassFixture<ApiFactory>
    {
        [Fact]
        public async Task SignInOpensApiAndIsLogged()
        {
            Assert.Equal(Unauthorized, (await factory.CreateClient().GetAsync("/api/ClientBank/GetAll")).StatusCode);
            var client = await factory.SignIn();
            Assert.Equal(OK, (await client.GetAsync("/api/ClientBank/GetAll")).StatusCode);
            Assert.Equal(BadRequest, (await factory.RequestToken("admin", "wrong")).StatusCode);
            Assert.Equal(BadRequest, (await factory.RequestToken("", "Admin@123")).StatusCode);
            using var scope = factory.Services.CreateScope();
            var logs = scope.ServiceProvider.GetRequiredService<MangerDbContext>().APIGatewayAuditlogs.ToList();
            Assert.Contains(logs, l => l.MethodName == "RequestToken" && l.UserId != null && !l.Response.Contains("Token"));
            Assert.Contains(logs, l => l.MethodName == "RequestToken" && l.UserId == null && !l.Request.Contains("wrong"));
        }

        [Fact]
        public async Task RefreshAndLogout()
        {
            var token = await (await factory.RequestToken("admin", "Admin@123")).Content.ReadFromJsonAsync<JsonElement>();
            var refreshToken = new { refreshToken = token.GetProperty("refreshToken").GetString() };
            var client = factory.CreateClient();
            var refreshed = await client.PostAsJsonAsync("/Token/Refresh", refreshToken);
            Assert.Equal(OK, refreshed.StatusCode);
            var unknown = await client.PostAsJsonAsync("/Token/Refresh", new { refreshToken = "unknown" });
            Assert.Equal(BadRequest, unknown.StatusCode);
            Assert.Equal("Login.AutoLogout", await unknown.Content.ReadAsStringAsync());
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/Token/Refresh", new { refreshToken = "" })).StatusCode);
            Assert.Equal(OK, (await client.PostAsJsonAsync("/Token/Logout", refreshToken)).StatusCode);
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/Token/Refresh", refreshToken)).StatusCode);
        }

        [Fact]
        public async Task AdministratorsAreManaged()
        {
            var client = await factory.SignIn();
            var inserted = await client.PostAsJsonAsync("/api/Manger/Insert", new { name = "Second", userName = "second", password = "pass2" });
            var id = (await inserted.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString();
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/api/Manger/Insert", new { name = "Other", userName = "second", password = "x" })).StatusCode);
            await factory.SignIn("second", "pass2");
            await client.PutAsJsonAsync("/api/Manger/Edit", new { id, name = "Renamed", userName = "second" });
            Assert.Equal(BadRequest, (await client.PutAsJsonAsync("/api/Manger/Edit", new { id = "unknown", name = "X" })).StatusCode);
            var found = await client.GetFromJsonAsync<JsonElement>($"/api/Manger/GetById/{id}");
            Assert.Equal("Renamed", found.GetProperty("name").GetString());
            Assert.Equal(JsonValueKind.Null, found.GetProperty("password").ValueKind);
            var search = await (await client.PostAsJsonAsync("/api/Manger/Search", new { name = "Renam" })).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(1, search.GetProperty("totalCount").GetInt32());
            Assert.Equal(OK, (await client.DeleteAsync($"/api/Manger/Delete/{id}")).StatusCode);
            Assert.Equal(BadRequest, (await client.DeleteAsync($"/api/Manger/Delete/{id}")).StatusCode);
        }

        [Fact]
        public async Task ChangePasswordKeepsOnlyTheNewOne()
        {
            var admin = await factory.SignIn();
            await admin.PostAsJsonAsync("/api/Manger/Insert", new { name = "Third", userName = "third", password = "old" });
            var client = await factory.SignIn("third", "old");
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/api/Manger/ChangePassword", new { oldPassword = "wrong", newPassword = "new" })).StatusCode);
            Assert.Equal(OK, (await client.PostAsJsonAsync("/api/Manger/ChangePassword", new { oldPassword = "old", newPassword = "new" })).StatusCode);
            Assert.Equal(BadRequest, (await factory.RequestToken("third", "old")).StatusCode);
            Assert.Equal(OK, (await factory.RequestToken("third", "new")).StatusCode);
        }
    }
}
