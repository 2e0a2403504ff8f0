/*
 * Township lookups: generic CRUD plus listing every township of one town.
 */
using Core;
using MangerModel.TuningSection;
using Model.TuningSection;

namespace MangerService.TuningSection
{
    public interface ITownshipService : IBaseBusinessService<Township, TownshipViewModel>
    {
        Task<List<TownshipViewModel>> GetAllByTownId(int townId);
    }
}
