/*
 * State lookups: generic CRUD plus listing every state of one country.
 */
using Core;
using MangerModel.TuningSection;
using Model.TuningSection;

namespace MangerService.TuningSection
{
    public interface IStateService : IBaseBusinessService<State, StateViewModel>
    {
        Task<List<StateViewModel>> GetAllByCountryId(int countryId);
    }
}
