/*
 * Base for the API controllers: every action requires an authenticated user, routes use controller
 * and action names, and the caller's id comes from the NameIdentifier claim.
 */
using Core.Constant;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;

namespace MangerServer.Controllers
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    [Authorize]
    public abstract class ApiBaseController : ControllerBase
    {
        protected string MangerId => User.FindFirstValue(ClaimTypes.NameIdentifier);

        protected async Task<string> UploadFile(string folder, IFormFileCollection files)
        {
            var file = files.FirstOrDefault();
            if (file == null)
                return null;
            var directory = Path.Combine(Constants.UploadsFolder, folder);
            Directory.CreateDirectory(directory);
            // A new Guid file name keeps the upload's extension, so two files with the same name
            // never overwrite each other.
            var path = Path.Combine(directory, Guid.NewGuid() + Path.GetExtension(file.FileName));
            using var stream = new FileStream(path, FileMode.Create);
            await file.CopyToAsync(stream);
            return path;
        }
    }
}
