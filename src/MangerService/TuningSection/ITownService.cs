/*
 * Town lookups: generic CRUD plus listing every town of one state.
 */
using Core;
using MangerModel.TuningSection;
using Model.TuningSection;

namespace MangerService.TuningSection
{
    public interface ITownService : IBaseBusinessService<Town, TownViewModel>
    {
        Task<List<TownViewModel>> GetAllByStateId(int stateId);
    }
}
