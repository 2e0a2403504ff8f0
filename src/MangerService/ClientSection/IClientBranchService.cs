/*
 * Client branch contract: generic CRUD plus deactivation, a full per-client list including
 * deactivated branches, and a short list of active ones.
 */
using Core;
using MangerModel.ClientSection;
using MangerModel.LookupSection;
using Model.ClientSection;

namespace MangerService.ClientSection
{
    public interface IClientBranchService : IBaseBusinessService<ClientBranch, ClientBranchViewModel>
    {
        Task<bool> Deactivate(int id, string mangerId);
        Task<List<ClientBranchViewModel>> GetByClientId(int clientId);
        Task<List<LookupViewModel>> GetAllSimple(int clientId);
    }
}
