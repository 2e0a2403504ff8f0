using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static System.Net.HttpStatusCode;

namespace MangerServer.Tests
{
    public class ClientUserTests(ApiFactory factory) : IClassFixture<ApiFactory>
    {
        private async Task<(HttpClient, string)> InsertClientUser(string userName)
        {
            var client = await factory.SignIn();
            var response = await client.PostAsJsonAsync("/api/ClientUser/Insert", new { clientId = 5, name = userName, userName, password = "pw1", isActive = true });
            return (client, (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString());
        }

        [Fact]
        public async Task ClientUsersAreManaged()
        {
            var (client, id) = await InsertClientUser("ali");
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/api/ClientUser/Insert", new { clientId = 5, userName = "ali", password = "x" })).StatusCode);
            var edited = await (await client.PutAsJsonAsync("/api/ClientUser/Edit", new { id, clientId = 5, name = "Renamed", userName = "ali", isActive = true })).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(JsonValueKind.Null, edited.GetProperty("password").ValueKind);
            Assert.Equal(BadRequest, (await client.PutAsJsonAsync("/api/ClientUser/Edit", new { id = "unknown" })).StatusCode);
            var search = await (await client.PostAsJsonAsync("/api/ClientUser/Search", new { clientId = 5, name = "Renamed" })).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(1, search.GetProperty("totalCount").GetInt32());
            Assert.True(await (await client.PutAsync($"/api/ClientUser/DeactiveClientUser?id={id}", null)).Content.ReadFromJsonAsync<bool>());
            Assert.False(await (await client.PutAsync("/api/ClientUser/DeactiveClientUser?id=unknown", null)).Content.ReadFromJsonAsync<bool>());
            Assert.False((await client.GetFromJsonAsync<JsonElement>($"/api/ClientUser/GetById/{id}")).GetProperty("isActive").GetBoolean());
            await client.PostAsJsonAsync("/api/Manger/Insert", new { name = "Other", userName = "other", password = "pw" });
            var other = await factory.SignIn("other", "pw");
            Assert.Equal(BadRequest, (await other.GetAsync($"/api/ClientUser/GetById/{id}")).StatusCode);
        }

        [Fact]
        public async Task ClientUserPasswordsChange()
        {
            var (client, id) = await InsertClientUser("sara");
            Assert.True(await (await client.PostAsJsonAsync("/api/ClientUser/UpdatePassword", new { id, newPassword = "pw2" })).Content.ReadFromJsonAsync<bool>());
            Assert.False(await (await client.PostAsJsonAsync("/api/ClientUser/UpdatePassword", new { id = "unknown", newPassword = "pw2" })).Content.ReadFromJsonAsync<bool>());
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/api/ClientUser/ChangePassword", new { id, oldPassword = "pw1", newPassword = "pw3" })).StatusCode);
            Assert.Equal(OK, (await client.PostAsJsonAsync("/api/ClientUser/ChangePassword", new { id, oldPassword = "pw2", newPassword = "pw3" })).StatusCode);
        }

        [Fact]
        public async Task ModulesAreReplaced()
        {
            var (client, id) = await InsertClientUser("omar");
            await client.PostAsJsonAsync("/api/ClientUserModule/Save", new { clientId = 5, clientUserId = id, moduleIds = new[] { 1, 2 } });
            Assert.Equal(OK, (await client.PostAsJsonAsync("/api/ClientUserModule/Save", new { clientId = 5, clientUserId = id, moduleIds = new[] { 3 } })).StatusCode);
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/api/ClientUserModule/Save", new { clientId = 5, clientUserId = "unknown", moduleIds = new[] { 3 } })).StatusCode);
            Assert.Equal("[3]", (await client.GetFromJsonAsync<JsonElement>($"/api/ClientUserModule/GetById/5/{id}")).GetProperty("moduleIds").GetRawText());
        }

        [Fact]
        public async Task PermissionsAreReplaced()
        {
            var (client, id) = await InsertClientUser("mona");
            await client.PostAsJsonAsync("/api/ClientUserPermission/Save", new { clientUserId = id, permissionIds = new[] { 1, 2 } });
            Assert.Equal(OK, (await client.PostAsJsonAsync("/api/ClientUserPermission/Save", new { clientUserId = id, permissionIds = new[] { 7 } })).StatusCode);
            Assert.Equal(BadRequest, (await client.PostAsJsonAsync("/api/ClientUserPermission/Save", new { clientUserId = "unknown", permissionIds = new[] { 7 } })).StatusCode);
            Assert.Equal("[7]", (await client.GetFromJsonAsync<JsonElement>($"/api/ClientUserPermission/GetById/{id}")).GetProperty("permissionIds").GetRawText());
        }
    }
}
