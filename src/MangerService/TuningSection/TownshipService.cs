/*
 * Generic CRUD for townships from BaseBusinessService, plus a list filtered by town that Mapster
 * projects into the query, so only view-model columns are read. An unknown town gives an empty
 * list.
 */
using Core;
using Mapster;
using MangerModel.TuningSection;
using Microsoft.EntityFrameworkCore;
using Model.TuningSection;

namespace MangerService.TuningSection
{
    public class TownshipService : BaseBusinessService<Township, TownshipViewModel>, ITownshipService
    {
        public TownshipService(MangerDbContext context) : base(context)
        {
        }

        public async Task<List<TownshipViewModel>> GetAllByTownId(int townId)
        {
            return await _context.Townships.Where(e => e.TownId == townId).ProjectToType<TownshipViewModel>().ToListAsync();
        }
    }
}
