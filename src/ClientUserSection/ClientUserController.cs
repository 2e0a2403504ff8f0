/*
 * Handles client user endpoints by forwarding each request to the injected client user service,
 * passing the caller's MangerId on every call except Search. Insert, Edit and GetById turn a null
 * result into 400, and ChangePassword turns false into 400. Search, UpdatePassword and
 * DeactiveClientUser return the service value directly as the response body.
 */
using MangerModel.ClientUserSection;
using MangerService.ClientUserSection;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace MangerServer.Controllers.ClientUserSection
{
    public class ClientUserController : ApiBaseController
    {
        private readonly IClientUserService _clientUserService;

        public ClientUserController(IClientUserService clientUserService)
        {
            _clientUserService = clientUserService;
        }

        [HttpPost]
        public async Task<IActionResult> Insert(ClientUserViewModel model)
        {
            var data = await _clientUserService.Insert(model, MangerId);
            if (data == null)
                return BadRequest();
            return Ok(data);
        }

        [HttpPut]
        public async Task<IActionResult> Edit(ClientUserViewModel model)
        {
            var data = await _clientUserService.Edit(model, MangerId);
            if (data == null)
                return BadRequest();
            return Ok(data);
        }

        [HttpPost]
        public async Task<Core.Model.SearchResponseViewModel> Search(ClientUserSearchModel model)
        {
            var data = await _clientUserService.Search(model);
            return data;
        }

        [HttpPost]
        public async Task<bool> UpdatePassword(UpdatePasswordViewModel model)
        {
            var result = await _clientUserService.UpdatePassword(model, MangerId);
            return result;
        }

        [HttpPut]
        public async Task<bool> DeactiveClientUser(string id)
        {
            var result = await _clientUserService.DeactiveClientUser(id, MangerId);
            return result;
        }

        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetById(string id)
        {
            var data = await _clientUserService.GetById(id, MangerId);
            // Null data from the service gives 400.
            return data is not null ? Ok(data) : BadRequest();
        }

        [HttpPost]
        public async Task<IActionResult> ChangePassword(ChangeClientUserLoginCreditional model)
        {
            var result = await _clientUserService.ChangePassword(model, MangerId);
            if (!result)
                return BadRequest();
            // Success sends an empty 200 with no body.
            return Ok();
        }

    }
}
