/*
 * Reads and saves a client user's permissions through the injected permission service, passing the
 * caller's MangerId on both calls.
 */
using Core;
using Core.Constant;
using Core.Security;
using MangerModel.ClientUserSection;
using MangerService.ClientUserSection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace MangerServer.Controllers.ClientUserSection
{
    public class ClientUserPermissionController : ApiBaseController
    {
        private readonly IClientUserPermissionService _clientUserPermissionService;

        public ClientUserPermissionController(IClientUserPermissionService clientUserPermissionService)
        {
            _clientUserPermissionService = clientUserPermissionService;
        }

        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetById(string id)
        {
            var data = await _clientUserPermissionService.GetClientUserPermission(id, MangerId);
            // The lookup result is returned as 200 without a null check.
            return Ok(data);
        }

        [HttpPost]
        public async Task<IActionResult> Save(ClientUserPermissionSaveViewModel model)
        {
            var data = await _clientUserPermissionService.Save(model, MangerId);
            // Only -1 from the service counts as failure and gives 400; any other value returns an
            // empty 200.
            return data != -1 ? Ok() : BadRequest();
        }

    }
}
