/*
 * Generic CRUD for states from BaseBusinessService, plus a list filtered by country that Mapster
 * projects into the query, so only view-model columns are read. An unknown country gives an empty
 * list.
 */
using Core;
using Mapster;
using MangerModel.TuningSection;
using Microsoft.EntityFrameworkCore;
using Model.TuningSection;

namespace MangerService.TuningSection
{
    public class StateService : BaseBusinessService<State, StateViewModel>, IStateService
    {
        public StateService(MangerDbContext context) : base(context)
        {
        }

        public async Task<List<StateViewModel>> GetAllByCountryId(int countryId)
        {
            return await _context.States.Where(e => e.CountryId == countryId).ProjectToType<StateViewModel>().ToListAsync();
        }
    }
}
