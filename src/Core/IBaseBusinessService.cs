/*
 * Contract for the generic CRUD service that ApiBaseBusinessController calls; all results use the
 * view model type.
 */
namespace Core
{
    public interface IBaseBusinessService<TEntity, TViewModel>
    {
        Task<TViewModel> Insert(TViewModel model, string mangerId);
        Task<TViewModel> Edit(TViewModel model, string mangerId);
        Task<List<TViewModel>> InsertList(List<TViewModel> list, string mangerId);
        Task<TViewModel> GetById(int id);
        Task<List<TViewModel>> GetAll();
        Task<bool> Delete(int id);
        int NextCode<T>(int clientId) where T : class;
    }
}
