/*
 * Reads and saves a client user's module assignments by forwarding to the injected module service,
 * passing the caller's MangerId on save.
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
    public class ClientUserModuleController : ApiBaseController
    {
        private readonly IClientUserModuleService _clientUserModuleService;

        public ClientUserModuleController(IClientUserModuleService clientUserModuleService)
        {
            _clientUserModuleService = clientUserModuleService;
        }

        [HttpGet]
        [Route("{clientId}/{clientUserId}")]
        public async Task<IActionResult> GetById(int clientId, string clientUserId)
        {
            // Both route segments are passed through, and the result is returned as 200 even when
            // it is null.
            var data = await _clientUserModuleService.GetClientUserModule(clientId, clientUserId);
            return Ok(data);
        }

        [HttpPost]
        public async Task<IActionResult> Save(ClientUserModuleViewModel model)
        {
            var data = await _clientUserModuleService.Save(model, MangerId);
            // The service signals failure with -1; any other number, including zero, yields an
            // empty 200.
            return data != -1 ? Ok() : BadRequest();
        }
    }
}
