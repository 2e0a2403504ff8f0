/*
 * Serves client branch endpoints on top of the generic business controller, overriding insert and
 * edit and adding deactivation and per-client listings. Each write passes the caller's MangerId to
 * the injected service. A null result from insert, edit or the per-client lookup becomes a 400
 * response.
 */
using Core;
using Core.Constant;
using Core.Model;
using Core.Security;
using MangerModel.ClientSection;
using MangerModel.Global;
using MangerModel.LookupSection;
using MangerService.ClientSection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Model.ClientSection;
using System.Threading.Tasks;

namespace MangerServer.Controllers.ClientSection
{
    public class ClientBranchController : ApiBaseBusinessController<ClientBranch, ClientBranchViewModel, IClientBranchService>
    {
        public ClientBranchController(IClientBranchService service)
        {
            ser = service;
        }
        [HttpPost]
        public override async Task<IActionResult> Insert(ClientBranchViewModel model)
        {
            // The branch code comes from the service's next-code sequence for this client before
            // the insert, so any code sent by the caller is replaced.
            model.Code = ser.NextCode<ClientBranch>(model.ClientId);
            var data = await ser.Insert(model, MangerId);
            if (data is null)
                return BadRequest();
            return Ok(data);
        }

        [HttpPut]
        public override async Task<IActionResult> Edit(ClientBranchViewModel model)
        {
            // Every edit sends the branch as not deleted with no deleted date, whatever the caller
            // supplied.
            model.IsDeleted = false;
            model.DeletedDate = null;
            var data = await ser.Edit(model, MangerId);
            if (data is null)
                return BadRequest();
            return Ok(data);
        }

        [HttpDelete]
        [Route("{id}")]
        public async Task<IActionResult> Deactivate(int id)
        {
            // Returns 200 with whatever the service reports; there is no 400 path here.
            var data = await ser.Deactivate(id, MangerId);
            return Ok(data);
        }

        [HttpGet]
        [Route("~/ClientBranch/GetByClientId/{id}")]
        public async virtual Task<IActionResult> GetByClientId(int id)
        {

            var result = await ser.GetByClientId(id);
            if (result is null)
                return BadRequest();

            return Ok(result);
        }

        [HttpGet]
        [Route("~/ClientBranch/GetAllSimple/{clientId}")]
        public async Task<IActionResult> GetAllSimple(int clientId)
        {
            // The listing is returned as 200 without a null check, unlike GetByClientId.
            var data = await ser.GetAllSimple(clientId);
            return Ok(data);
        }
    }
}
