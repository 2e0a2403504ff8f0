/*
 * Exposes shared create, update, read-by-id, list and delete HTTP actions for any entity whose
 * service implements IBaseBusinessService, forwarding each request to the service in ser. Insert
 * and Edit pass the caller's MangerId for the audit columns; a null or false service result
 * becomes BadRequest, anything else Ok.
 */
using Core;
using Microsoft.AspNetCore.Mvc;

namespace MangerServer.Controllers
{
    public abstract class ApiBaseBusinessController<TEntity, TViewModel, TService> : ApiBaseController where TService : IBaseBusinessService<TEntity, TViewModel>
    {
        /// <summary>
        /// Not assigned in this class; each derived controller has to set it before any action
        /// runs, or the actions throw NullReferenceException.
        /// </summary>
        protected TService ser;

        [HttpPost]
        public virtual async Task<IActionResult> Insert(TViewModel model)
        {
            var data = await ser.Insert(model, MangerId);
            if (data == null)
                return BadRequest();
            return Ok(data);
        }

        [HttpPut]
        public virtual async Task<IActionResult> Edit(TViewModel model)
        {
            var data = await ser.Edit(model, MangerId);
            if (data == null)
                return BadRequest();
            return Ok(data);
        }

        [HttpGet]
        [Route("{id}")]
        public async Task<IActionResult> GetById(int id)
        {
            var data = await ser.GetById(id);
            return data is not null ? Ok(data) : BadRequest();
        }

        [HttpGet]
        public async Task<IActionResult> GetAll()
        {
            return Ok(await ser.GetAll());
        }

        [HttpDelete]
        [Route("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            var data = await ser.Delete(id);
            if (!data)
                return BadRequest();
            return Ok(data);
        }
    }
}
