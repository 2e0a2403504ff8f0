using ClosedXML.Excel;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static System.Net.HttpStatusCode;

namespace MangerServer.Tests
{
    public class BusinessTests(ApiFactory factory) : IClassFixture<ApiFactory>
    {
        [Fact]
        public async Task ClientBanksUseTheBaseActions()
        {
            var client = await factory.SignIn();
            var id = (await (await client.PostAsJsonAsync("/api/ClientBank/Insert", new { clientId = 1, nameEn = "Bank" })).Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetInt32();
            Assert.Equal(OK, (await client.PutAsJsonAsync("/api/ClientBank/Edit", new { id, clientId = 1, nameEn = "Bank 2" })).StatusCode);
            Assert.Equal(BadRequest, (await client.PutAsJsonAsync("/api/ClientBank/Edit", new { id = 999, nameEn = "X" })).StatusCode);
            Assert.Equal("Bank 2", (await client.GetFromJsonAsync<JsonElement>($"/api/ClientBank/GetById/{id}")).GetProperty("nameEn").GetString());
            Assert.Equal(1, (await client.GetFromJsonAsync<JsonElement>("/api/ClientBank/GetAll")).GetArrayLength());
            Assert.Equal(OK, (await client.DeleteAsync($"/api/ClientBank/Delete/{id}")).StatusCode);
            Assert.Equal(BadRequest, (await client.DeleteAsync($"/api/ClientBank/Delete/{id}")).StatusCode);
        }

        [Fact]
        public async Task ClientBranchesGetCodesAndDeactivate()
        {
            var client = await factory.SignIn();
            var branches = new List<JsonElement>();
            foreach (var clientId in new[] { 1, 1, 2 })
                branches.Add(await (await client.PostAsJsonAsync("/api/ClientBranch/Insert", new { clientId, code = 50, nameEn = "Branch" })).Content.ReadFromJsonAsync<JsonElement>());
            Assert.Equal(new[] { 1, 2, 1 }, branches.Select(b => b.GetProperty("code").GetInt32()));
            var id = branches[0].GetProperty("id").GetInt32();
            Assert.True(await (await client.DeleteAsync($"/api/ClientBranch/Deactivate/{id}")).Content.ReadFromJsonAsync<bool>());
            Assert.False(await (await client.DeleteAsync("/api/ClientBranch/Deactivate/999")).Content.ReadFromJsonAsync<bool>());
            Assert.Equal(2, (await client.GetFromJsonAsync<JsonElement>("/ClientBranch/GetByClientId/1")).GetArrayLength());
            Assert.Equal(1, (await client.GetFromJsonAsync<JsonElement>("/ClientBranch/GetAllSimple/1")).GetArrayLength());
            await client.PutAsJsonAsync("/api/ClientBranch/Edit", new { id, clientId = 1, code = 1, nameEn = "Again" });
            Assert.Equal(2, (await client.GetFromJsonAsync<JsonElement>("/ClientBranch/GetAllSimple/1")).GetArrayLength());
        }

        [Theory]
        [InlineData("State")]
        [InlineData("Town")]
        [InlineData("Township")]
        public async Task SheetsAreImportedWhole(string list)
        {
            var client = await factory.SignIn();
            Assert.Equal(OK, (await Upload(client, list, "13")).StatusCode);
            var bad = await Upload(client, list, "12a");
            Assert.Equal(BadRequest, bad.StatusCode);
            Assert.DoesNotContain("StackTrace", await bad.Content.ReadAsStringAsync());
            Assert.Equal(BadRequest, (await client.PostAsync($"/api/{list}/Upload{list}File", new MultipartFormDataContent { { new StringContent("x"), "x" } })).StatusCode);
            var imported = await client.GetFromJsonAsync<JsonElement>($"/api/{list}/GetAll/12");
            Assert.Equal("القاهرة", imported.EnumerateArray().Single().GetProperty("nameAr").GetString());
        }

        private static async Task<HttpResponseMessage> Upload(HttpClient client, string list, string parentId)
        {
            using var workbook = new XLWorkbook();
            workbook.AddWorksheet("Sheet1").Cell(1, 1).InsertData(new[] { new[] { "NameEn", "NameAr", "ParentId" }, new[] { "Cairo", "القاهرة", "12" }, new[] { "Giza", "الجيزة", parentId } });
            var stream = new MemoryStream();
            workbook.SaveAs(stream);
            return await client.PostAsync($"/api/{list}/Upload{list}File", new MultipartFormDataContent { { new ByteArrayContent(stream.ToArray()), "file", "sheet.xlsx" } });
        }
    }
}
