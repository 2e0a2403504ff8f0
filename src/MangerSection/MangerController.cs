/*
 * Exposes manager account endpoints for search, lookup, insert, edit, delete and password change,
 * each forwarded to the injected manager service. Every call except GetById also passes the
 * caller's MangerId. A null object or a false flag from the service becomes a 400 response.
 */
using Core.Model;
using MangerModel.MangerSection;
using MangerService.MangerSection;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace MangerServer.Controllers.MangerSection
{
    public class MangerController : ApiBaseController
    {
        private IMangerService _mangerService;

        public MangerController(IMangerService ser)
        {
            _mangerService = ser;
        }

        [HttpPost]
        public async Task<IActionResult> Search(MangerSearchModel model)
        {
            var data = await _mangerService.Search(model, MangerId);
            // A null from the service, not an exception, marks a failed search.
            if (data == null)
                return BadRequest();
            return Ok(data);
        }
        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetById(string id)
        {
            // Unlike the other actions, lookup by id does not pass the caller's MangerId.
            var data = await _mangerService.GetById(id);
            return data is not null ? Ok(data) : BadRequest();
        }


        [HttpPost]
        public async Task<IActionResult> Insert(MangerViewModel model)
        {
            var data = await _mangerService.Insert(model, MangerId);
            // A null result marks a failed insert and gives 400.
            if (data == null)
                return BadRequest();
            return Ok(data);
        }

        [HttpPut]
        public async Task<IActionResult> Edit(MangerViewModel model)
        {
            var data = await _mangerService.Edit(model, MangerId);
            if (data == null)
                return BadRequest();
            return Ok(data);
        }

        [HttpDelete]
        [Route("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            var data = await _mangerService.Delete(id, MangerId);
            if (!data)
                return BadRequest();
            // A successful delete returns 200 with true as the body.
            return Ok(data);
        }
        [HttpPost]
        public async Task<IActionResult> ChangePassword(ChangeMangerLoginCreditional model)
        {
            var result = await _mangerService.ChangePassword(model, MangerId);
            if (!result)
                return BadRequest();
            // A successful change returns an empty 200.
            return Ok();
        }
    }
}
