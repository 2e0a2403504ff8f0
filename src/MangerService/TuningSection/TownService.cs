/*
 * Generic CRUD for towns from BaseBusinessService, plus a list filtered by state that Mapster
 * projects into the query, so only view-model columns are read. An unknown state gives an empty
 * list.
 */
using Core;
using Mapster;
using MangerModel.TuningSection;
using Microsoft.EntityFrameworkCore;
using Model.TuningSection;

namespace MangerService.TuningSection
{
    public class TownService : BaseBusinessService<Town, TownViewModel>, ITownService
    {
        public TownService(MangerDbContext context) : base(context)
        {
        }

        public async Task<List<TownViewModel>> GetAllByStateId(int stateId)
        {
            return await _context.Towns.Where(e => e.StateId == stateId).ProjectToType<TownViewModel>().ToListAsync();
        }
    }
}
